/*
 * Recent-files service. Keeps the most recently used files, newest first and each once, and
 * remembers them through the memento service under "MRU_MEMENTO", so the list outlives the
 * session.
 */
using System.Collections.Generic;
using PortalBuilder.Base;

namespace PortalBuilder.IDEServices
{
	public class MRUService : AbstractService, IMRUService
	{
		private const int m_MaxFiles = 10;
		private List<string> m_Files = new List<string>();

		public MRUService():base()
		{
		}

		public override void InitilizeService(ConfigCollection config)
		{
			base.InitilizeService (config);
			LoadFromMemento();
			m_IsInitalized = true;
		}

		#region IMRUService Members

		/// <summary>
		/// Puts the file at the head of the list; a file already listed moves there, and the
		/// oldest file drops off once the list is full.
		/// </summary>
		public void AddFile(string FileName)
		{
			m_Files.Remove(FileName);
			m_Files.Insert(0, FileName);
			if (m_Files.Count > m_MaxFiles)
				m_Files.RemoveRange(m_MaxFiles, m_Files.Count - m_MaxFiles);
			SaveToMemento();
		}

		public string[] GetMRUList()
		{
			return m_Files.ToArray();
		}

		#endregion

		private IMementoService MementoService
		{
			get
			{
				if (Services == null)
					return null;
				return Services.GetService(typeof(IMementoService)) as IMementoService;
			}
		}

		private void LoadFromMemento()
		{
			IMementoService mementoSrv = MementoService;
			if (mementoSrv == null)
				return;
			IMementoState state = mementoSrv.GetMemento("MRU_MEMENTO");
			if (state == null)
				return;
			string[] files = state.GetValue("MRU_LIST") as string[];
			if (files != null)
				m_Files = new List<string>(files);
		}

		private void SaveToMemento()
		{
			IMementoService mementoSrv = MementoService;
			if (mementoSrv == null)
				return;
			MementoState state = new MementoState("MRU_MEMENTO");
			state.AddValue("MRU_LIST", m_Files.ToArray());
			mementoSrv.SaveMemento(state);
		}
	}
}
