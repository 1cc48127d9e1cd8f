/*
 * Checks the command factory. Commands are found in an assembly by their Command attribute or
 * added under an explicit path, then run by that path with the owner passed through. An unknown
 * path, or a type that is not a command, raises an Exception with the messages shown.
 */
using System;
using PortalBuilder.Base;
using Xunit;

namespace PortalBuilder.Tests.Base
{
    [Command("Tests.Greet")]
    public class GreetCommand : AbstractCommand
    {
        public override object Run()
        {
            // Owner is the object handed to ExecudeCommand, so "world" gives "hello world".
            return "hello " + Owner;
        }
    }

    public class CommandTests
    {
        [Fact]
        public void CommandsRunByTheirPath()
        {
            tellaRio.Factory.AddCommands(typeof(GreetCommand).Assembly);
            Assert.Equal("hello world", tellaRio.Factory.ExecudeCommand("Tests.Greet", "world"));

            tellaRio.Factory.AddCommand("Tests.Greet.Again", typeof(GreetCommand));
            Assert.Equal("hello again", tellaRio.Factory.ExecudeCommand("Tests.Greet.Again", "again"));

            Exception unknown = Assert.Throws<Exception>(() => tellaRio.Factory.ExecudeCommand("Tests.Unknown", null));
            Assert.Equal("Command with ID: Tests.Unknown , could not be found!", unknown.Message);

            Exception notCommand = Assert.Throws<Exception>(() => tellaRio.Factory.AddCommand("Tests.String", typeof(string)));
            Assert.Contains("must implement ICommand interface", notCommand.Message);
        }
    }
}
