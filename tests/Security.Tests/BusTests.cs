/*
 * Checks the Send bus on an engine started with an empty save: a message reaches only callbacks
 * registered for its type, with its arguments in order, and none after they are unregistered, with
 * or without arguments.
 */
using System.Collections.Generic;
using Xunit;

namespace Security.Tests
{
    public class BusTests
    {
        [Fact]
        public void A_registered_callback_gets_the_arguments_until_it_is_unregistered()
        {
            UnityEngine.Engine.Start(Game.NewSave()); // no game's listeners on the bus
            List<object[]> got = new List<object[]>();
            BroadcastCallBack callback = objs => got.Add(objs);
            BroadcastCallBack other = objs => got.Add(null);
            Send.RegisterMsg(SendType.GoldChange, callback);
            Send.RegisterMsg(SendType.SandUpgrade, other);

            Send.SendMsg(SendType.GoldChange, 1, 12.5);
            Assert.Single(got);
            Assert.Equal(new object[] { 1, 12.5 }, got[0]);

            Send.UnregisterMsg(SendType.GoldChange, callback);
            Send.UnregisterMsg(SendType.SandUpgrade, other);
            Send.SendMsg(SendType.GoldChange, 2);
            Send.SendMsg(SendType.SandUpgrade);
            Assert.Single(got);
        }
    }
}
