/*
 * Stores snapshots of the fields an object marks with MementoFieldAttribute, as binary-serialized
 * blobs in the first table of a DSMemento dataset keyed by identifier. The table is read from
 * Memento.xml in the application base directory by InitilizeService and written back by OnUnload.
 * CreateMementoSate copies marked fields into a MementoState, and SaveMemento serializes that with
 * BinaryFormatter and adds or replaces the row. GetMemento deserializes a row back, and
 * SetMementoSate writes its values into the fields. SaveMemento, RemoveMemento and SetMemntoState
 * swallow every exception, and GetMemento turns failures into null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using PortalBuilder.Base.BaseServices.Memento;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
namespace PortalBuilder.Base.Baseservices
{
	public class MementoService : AbstractService, IMementoService
	{
		/// <summary>
		/// Holds every stored memento; Rows.Find on its first table needs a primary key, and column
		/// 0 holds the identifier while column 1 holds the serialized bytes.
		/// </summary>
		private DSMemento m_DSMemento = null;
		private string m_MementoFile = string.Empty;

		public MementoService()
			: base()
		{
			m_DSMemento = new DSMemento();
			m_MementoFile = AppDomain.CurrentDomain.BaseDirectory + "Memento.xml";
		}

		public override void InitilizeService(PortalBuilder.Base.ConfigCollection config)
		{
			// Skipping a second initialization keeps the file from being read again into rows
			// already loaded.
			if (m_IsInitalized)
				return;
			base.InitilizeService(config);
			if (File.Exists(m_MementoFile))
				m_DSMemento.ReadXml(m_MementoFile, XmlReadMode.IgnoreSchema);
			m_IsInitalized = true;
		}

		protected override void OnUnload()
		{
			if (m_DSMemento != null)
				m_DSMemento.WriteXml(m_MementoFile, XmlWriteMode.IgnoreSchema);
			base.OnUnload();
		}
		public void SaveMemento(IMementoState iMementoState)
		{
			try
			{
				MemoryStream ms = new MemoryStream();
				BinaryFormatter bf = new BinaryFormatter();
				bf.Serialize(ms, iMementoState);
				ms.Position = 0;
				byte[] bytes = ms.ToArray();
				ms.Close();
				ms = null;
				// An existing identifier has its bytes replaced; otherwise a new row is added, so
				// each identifier has at most one row.
				DataRow row = Mementos.Rows.Find(iMementoState.Identifier);
				if (row != null)
				{
					row[1] = bytes;
					row.AcceptChanges();
					Mementos.AcceptChanges();
				}
				else
				{
					row = Mementos.NewRow();
					row[0] = iMementoState.Identifier;
					row[1] = bytes;
					Mementos.Rows.Add(row);
				}
			}
			catch
			{
			}
		}
		public void RemoveMemento(string memetoIdentifier)
		{
			try
			{
				DataRow row = Mementos.Rows.Find(memetoIdentifier);
				if (row == null)
					return;
				Mementos.Rows.Remove(row);
				Mementos.AcceptChanges();
			}
			catch
			{
			}
		}
		public void SetMemntoState(object obj, string mementoIdentifier)
		{
			try
			{
				// A missing identifier or an unreadable blob gives null, and the object is then
				// left unchanged.
				IMementoState mState = this.GetMemento(mementoIdentifier);
				if (mState != null)
					this.SetMementoSate(obj, mState);
			}
			catch
			{
			}
		}
		public void SaveMemento(object obj, string memetoIdentifier)
		{
			try
			{
				IMementoState state = this.CreateMementoSate(obj);
				if (state != null)
				{
					// Replaces the tick-based identifier that MementoState gives itself, so the
					// row is keyed by the caller's name.
					state.Identifier = memetoIdentifier;
					SaveMemento(state);
				}
			}
			catch
			{
			}
		}

		private DataTable Mementos
		{
			get
			{
				return m_DSMemento.Tables[0];
			}
		}

		public IMementoState GetMemento(string memetoIdentifier)
		{
			IMementoState state = null;
			try
			{
				DataRow row = Mementos.Rows.Find(memetoIdentifier);
				if (row == null)
					return state;
				string id = (string)row[0];
				byte[] bytes = (byte[])row[1];
				MemoryStream ms = new MemoryStream(bytes);
				ms.Position = 0;
				BinaryFormatter bf = new BinaryFormatter();
				state =
					(IMementoState)bf.Deserialize(ms);
			}
			catch (Exception)
			{
				state = null;
			}
			return state;

		}

		private bool IsMementoFiledAttribute(FieldInfo filed)
		{
			return System.Attribute.IsDefined(filed, typeof(MementoFieldAttribute));
		}
		public IMementoState CreateMementoSate(object obj)
		{
			Type t = obj.GetType();
			// Only instance fields of the runtime type are seen; reflection does not return
			// private fields declared in base classes.
			FieldInfo[] fieleds = t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			MementoState state = new MementoState();
			foreach (FieldInfo filed in fieleds)
			{
				if (!this.IsMementoFiledAttribute(filed))
					continue;
				object value = filed.GetValue(obj);
				string identifier = filed.Name;
				state.AddValue(identifier, value);
			}
			return state;
		}

		public void SetMementoSate(object obj, IMementoState mState)
		{
			Type t = obj.GetType();
			FieldInfo[] fieleds = t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (FieldInfo filed in fieleds)
			{
				if (!this.IsMementoFiledAttribute(filed))
					continue;
				// When the state has no entry for a field, MementoState.GetValue returns null and
				// that null is written into the field.
				object value = mState.GetValue(filed.Name);
				filed.SetValue(obj, value);
			}
		}
	}
}
