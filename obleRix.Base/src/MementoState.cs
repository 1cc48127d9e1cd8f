using System;
using System.Collections;
using System.Runtime.Serialization;

namespace PortalBuilder.Base
{

	[Serializable()]
	public class MementoState : IMementoState, ISerializable
	{
		protected string m_Identifier = string.Empty;
		protected Hashtable m_State = null;

		/// <summary>
		/// Initializes a new instace of the MementoState class with empty values
		/// </summary>
		public MementoState()
		{
			m_Identifier = DateTime.Now.Ticks.ToString();
			m_State = new Hashtable();
		}
		/// <summary>
		/// Initializes a new instace of the MementoState class with the specified identifier.
		/// </summary>
		/// <param name="identifier">The identification string for this state table</param>
		public MementoState(string identifier)
			: this()
		{
			m_Identifier = identifier;
		}
		/// <summary>
		/// LLoads a MementoState instance from the handle received from another App-Domain
		/// </summary>
		/// <param name="info">The Serialization info</param>
		/// <param name="context">The Streaming Context</param>
		public MementoState(SerializationInfo info, StreamingContext context)
			: this()
		{
			this.OnDeserialization(info, context);
		}

		public string Identifier
		{
			get { return m_Identifier; }
			set { m_Identifier = value; }
		}

		#region IMementoState Members

		public void AddValue(string identifier, object value)
		{
			try
			{
				if (m_State.ContainsKey(identifier))
					m_State[identifier] = value;
				else
					m_State.Add(identifier, value);
			}
			catch
			{
			}
		}

		public object GetValue(string identifier)
		{
			object result = null;
			try
			{
				if (m_State.ContainsKey(identifier))
					result = m_State[identifier];
			}
			catch
			{
				result = null;
			}
			return result;
		}

		#endregion

		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			OnSerialization(info, context);
		}

		#endregion

		#region protected members

		protected void OnSerialization(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Identifier", m_Identifier, typeof(string));
			info.AddValue("State", m_State, typeof(Hashtable));
		}

		protected void OnDeserialization(SerializationInfo info, StreamingContext context)
		{
			m_Identifier = (string)(info.GetValue("Identifier", typeof(string)));
			m_State = (Hashtable)(info.GetValue("State", typeof(Hashtable)));
		}


		#endregion

	}
}
