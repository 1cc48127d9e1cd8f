/*
 * Declares a contract that registers command types by ID, singly or from an assembly, and then
 * creates or runs ICommand instances for an owner.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace PortalBuilder.Base
{
    public interface ICommandFactory
    {
        #region methods
        ICommand CreateCommand(string commandID, object owner);

        object ExecudeCommand(string commandID, object owner);

        void AddCommand(string commandID, Type commandType);

        void AddCommands(Assembly asm);

        IEnumerable<ICommand> CreateCommands(string startWith, object owner);
        #endregion methods
    }
}
