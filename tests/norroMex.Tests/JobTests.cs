using System.Threading.Tasks;
using InnovaphoneV11PBX;
using Xunit;
using static norroMex.Tests.ConnectorRig;

namespace norroMex.Tests
{
    /// <summary>One test per job, then the rules the jobs rest on, each through the running connector.</summary>
    public class JobTests
    {
        [Fact]
        public void StartSyncsUsersAndStopEndsThem()
        {
            using ConnectorRig rig = new ConnectorRig(null, Alice, Bob, EndOfUsers);
            Assert.True(WaitFor(() => rig.UsersID("guid-alice") > 0 && rig.UsersID("guid-bob") > 0));
            Assert.Equal(0, rig.Status("guid-alice"));
            Assert.Equal(0, rig.Status("guid-bob"));

            rig.Stop();
            Assert.Equal(1, rig.Asked("UserEnd user=1 "));
            Assert.Equal(1, rig.Asked("UserEnd user=2 "));
            // The event thread may end the session a second time on its way out.
            Assert.NotEqual(0, rig.Asked("End session=1 "));

            // An unreachable database ends the call after its tries instead of holding the thread.
            AppConfigReader.connectionString = "Server=127.0.0.1;Port=1;Connection Timeout=1";
            // Run on a task so that the 30-second Wait bounds the call; Port=1 with a one-second
            // timeout gives a connection that cannot succeed.
            Task<bool> begin = Task.Run(JTSRoutines.JTS_UserUpdateBegin_Inno);
            Assert.True(begin.Wait(30000));
            Assert.False(begin.Result);
        }

        [Fact]
        public void WrongPasswordGetsNoSessionAndIsTriedAgain()
        {
            using ConnectorRig rig = new ConnectorRig("not the password", Alice, EndOfUsers);
            // Each rejected try is logged as "Initialize -> 401 wrong credentials". Two or more
            // show the connector tries again after pbxReconnectTimeout.
            Assert.True(WaitFor(() => rig.Asked("Initialize -> 401 wrong credentials") >= 2));
            // An accepted Initialize would be logged with its arguments, so a count of 0 means
            // none got through.
            Assert.Equal(0, rig.Asked("Initialize user="));
        }

        [Fact]
        public void CallStateReachesDatabaseAndTeams()
        {
            using ConnectorRig rig = new ConnectorRig(null, Alice, EndOfUsers, Call(1, 7, true, 1, "r-alert"));
            // User handle 1 is alice, so the ringing call (state 1, r-alert) reports her e164 201
            // as busy and sets TelephoneStatus to 2.
            Assert.True(Receive(rig.Teams, "201;Busy;InACall;"));
            Assert.True(WaitFor(() => rig.Status("guid-alice") == 2));

            // The release of call 7 is served after the lines already polled and takes her back to
            // Available and status 0.
            rig.Append(Call(1, 7, false, 0, "r-rel"));
            Assert.True(Receive(rig.Teams, "201;Available;Available;"));
            Assert.True(WaitFor(() => rig.Status("guid-alice") == 0));
        }

        [Fact]
        public void PickupAndTransferReachTheAcdDaemon()
        {
            using ConnectorRig rig = new ConnectorRig(null, Alice, Bob, EndOfUsers,
                Call(2, 8, true, 2, "x-conn", "picking:201", "leg2:201"),
                Call(1, 9, true, 1, "r-alert", "peer:202"),
                Call(1, 9, true, 2, "r-ct", "peer:203"));
            Assert.True(WaitFor(() => rig.UsersID("guid-alice") > 0 && rig.UsersID("guid-bob") > 0));
            int alice = rig.UsersID("guid-alice");
            int bob = rig.UsersID("guid-bob");

            Assert.True(Receive(rig.Acd, "PBX.CallHandling;CALL_PICKUP;bob;" + alice + ";" + bob + ";202;"));
            Assert.True(Receive(rig.Acd, "PBX.CallHandling;CALL_TRANSFER;alice;" + bob + ";" + alice + ";201;"));
            // The procedure's UsersID is returned.
            JTInnoUser juser = new JTInnoUser(new UserInfo { e164 = "202" });
            // Called directly with a user whose e164 is 202; the test expects Bob's UsersID as the
            // database returns it.
            Assert.Equal(bob, JTSRoutines.JTS_EventCallTransferOrPickup_Inno(juser, "201", JTInnoCall.JCALL_RESULT.PICKED_CALL));
        }

        [Fact]
        public void ClickToCallDialsTheConvertedNumber()
        {
            using ConnectorRig rig = new ConnectorRig(null, Alice, EndOfUsers);
            Assert.True(WaitFor(() => rig.UsersID("guid-alice") > 0));
            string command = "CLICKTOCALL;1;2;" + rig.UsersID("guid-alice") + ";4;5;6;4989555;8";
            Assert.Equal(command + "|OK|1001", rig.Command(command));
            Assert.Equal(1, rig.Asked("UserCall user=1 e164=0089555 "));

            string noNumber = "CLICKTOCALL;1;2;" + rig.UsersID("guid-alice") + ";4;5;6; ;8";
            // A target of a single space counts as empty and gets an error instead of a UserCall.
            Assert.Equal(noNumber + "|ERROR|empty TargetNumber-E164", rig.Command(noNumber));
        }

        [Fact]
        public void ClickToAnswerConnectsTheRingingCall()
        {
            using ConnectorRig rig = new ConnectorRig(null, Alice, EndOfUsers, Call(1, 7, true, 1, "r-alert"));
            // Waiting for status 2 makes sure the connector knows call 7 before the command asks
            // it to connect that call.
            Assert.True(WaitFor(() => rig.Status("guid-alice") == 2));
            Assert.Equal("OK|CLICKTOANSWER for user 'guid-alice/' sent to PBX", rig.Command("CLICKTOANSWER;1;2;3;4;guid-alice;"));
            Assert.Equal(1, rig.Asked("UserConnect call=7 "));
        }

        [Fact]
        public void UnknownCommandGetsAnError()
        {
            using ConnectorRig rig = new ConnectorRig(null);
            Assert.Equal("HELLO;1|ERROR|unknown command", rig.Command("HELLO;1"));
        }

        [Fact]
        public void OutboundNumberConversionKeepsInternalAndDialledNumbers()
        {
            using ConnectorRig rig = new ConnectorRig(null, Alice, EndOfUsers);
            Assert.True(WaitFor(() => rig.UsersID("guid-alice") > 0));
            // starts with 0, internal length, own area and subscriber code, no country code
            string[][] cases = { new[] { "0301234", "0301234" }, new[] { "205", "205" }, new[] { "4930123456", "456" }, new[] { "1555", "0001555" } };
            foreach (string[] c in cases)
            {
                Assert.Contains("|OK|", rig.Command("CLICKTOCALL;1;2;" + rig.UsersID("guid-alice") + ";4;5;6;" + c[0] + ";8"));
                Assert.Equal(1, rig.Asked("UserCall user=1 e164=" + c[1] + " "));
            }
        }

        [Fact]
        public void StateStaysOneWhileAnotherCallIsKnown()
        {
            using ConnectorRig rig = new ConnectorRig(null, Alice, EndOfUsers,
                Call(1, 7, true, 1, "r-alert"), Call(1, 8, true, 1, "r-alert"), Call(1, 7, false, 0, "r-rel"));
            // Calls 7 and 8 ring and only 7 is released, so status stays 1 instead of 0.
            Assert.True(WaitFor(() => rig.Status("guid-alice") == 1));

            rig.Append(Call(1, 8, false, 0, "r-rel"));
            Assert.True(WaitFor(() => rig.Status("guid-alice") == 0));

            // A configuration change of the user keeps the calls it knows.
            rig.Append(Call(1, 9, true, 1, "r-alert"));
            rig.Append(Call(1, 10, true, 1, "r-alert"));
            rig.Append(Alice.Replace("</guid>", "</guid><cfg>true</cfg>"));
            rig.Append(Call(1, 9, false, 0, "r-rel"));
            // Calls 9 and 10 ring, the user changes with cfg true, and 9 is released. A status of
            // 1 shows call 10 is still counted after the change.
            Assert.True(WaitFor(() => rig.Status("guid-alice") == 1));
        }
    }
}
