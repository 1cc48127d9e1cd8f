/*
 * Maps command IDs to command types and turns them into ready ICommand instances. Types are
 * registered one at a time with AddCommand or in bulk from an assembly's CommandAttribute markers.
 * CreateCommand then instantiates the type and sets Owner and CommandID, and ExecudeCommand runs
 * it once. CreateCommands builds every command under an ID prefix, so IDs can act as a simple
 * hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PortalBuilder.Base
{
    public class DefaultCommandFactory : ICommandFactory
    {
        /// <summary>
        /// Keys are command IDs and values the registered Type; a Hashtable returns null for a
        /// missing key, which CreateCommand turns into an exception.
        /// </summary>
        Hashtable m_Commands = new Hashtable();


		#region ICommandFactory Members
        /// <summary>
        /// Initialize your command, e.g set proeprties, assigned to object
        /// </summary>
        /// <param name="commandID"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
		public ICommand CreateCommand(string commandID, object owner)
		{
            Type cmdType = null;
            ICommand cmd = null;
            cmdType = (Type)m_Commands[commandID];
            if (cmdType == null) throw new Exception(string.Format("Command with ID: {0} , could not be found!", commandID));
            // Activator.CreateInstance needs a public parameterless constructor on the registered
            // type.
            cmd =(ICommand) Activator.CreateInstance(cmdType);
            cmd.Owner = owner;
            cmd.CommandID = commandID;
			return cmd;
		}

        public object ExecudeCommand(string commandID, object owner)
        {
            object restult = null;
            ICommand command = null; 
            try
            {
                command = CreateCommand(commandID, owner);
                if (command!=null)
                    restult = command.Run();
            }
            catch
            {
                throw;
            }
            finally { command = null; }
            return restult;
        }
        

		public void AddCommand(string commandID,Type commandType)
		{            
            // The interface is looked up by its full name, ignoring case; registering an existing
            // ID replaces the earlier type.
            Type tmp = commandType.GetInterface(typeof(ICommand).ToString(), true);
            if (tmp == null) throw new Exception(string.Format("Type: {0} must implement ICommand interface!", commandType.ToString()));
            if (m_Commands.ContainsKey(commandID))
                m_Commands[commandID] = commandType;
            else
                m_Commands.Add(commandID, commandType);
		}


        public void AddCommands(System.Reflection.Assembly asm)
        { 
             try
            {
                Type[] types = asm.GetExportedTypes();
                Type t;
                object[] attrs;
                CommandAttribute cmd;
                    // Each CommandAttribute on an exported type registers that type under the
                    // attribute's ID, so one type can have several IDs; a failing registration is
                    // logged and the scan continues.
                    foreach (Type type in types)
                    {
                        t = type;
                        attrs = t.GetCustomAttributes(typeof(CommandAttribute), true);
                        if (attrs != null)
                        {
                            foreach (object attr in attrs)
                            {
                                cmd = (CommandAttribute)attr;
                                try
                                {
                                    AddCommand(cmd.CommandID, type);
                                }
                                catch (Exception ex)
                                {                
                                    oXLog.Log.Error(string.Format("AddCommands: " + ex.ToString()));                         
                                }
                            }
                        }
                    }              
            }
            catch (Exception ex)
            {
                oXLog.Log.Error(string.Format("AddCommands: " + ex.ToString()));
            }                   
          
        }

         /// <summary>
         /// Lazy: each command is created only as the sequence is enumerated, in Hashtable key
         /// order. With IDs File, File.Open and Files and startWith File, it yields File.Open and
         /// Files but not File itself.
         /// </summary>
         public IEnumerable<ICommand> CreateCommands(string startWith, object owner)
         {
             ICommand cmd = null;  
             foreach (string comamndID in m_Commands.Keys)
             {
                 if (comamndID.StartsWith(startWith))
                 {
                    //skip root     
                     if (comamndID == startWith)
                        continue;

                     cmd = CreateCommand(comamndID, owner);                    
                     yield return cmd;

                 }             
             }
         }

		#endregion
    }
}
