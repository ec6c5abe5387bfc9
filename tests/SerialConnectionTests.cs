using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AZ_Serial_Interface.Tests
{
    public class SerialConnectionTests
    {
        [Fact]
        public void PortListOffersDevicePort()
        {
            using (Bench bench = new Bench())
            {
                ComboBox cbPortName = bench.control<ComboBox>("cbPortName");
                // Dropping the list down fills it, as choosePort does before it selects.
                cbPortName.DroppedDown = true;
                Assert.Contains(bench.strPort, cbPortName.Items.Cast<string>());
            }
        }

        [Fact]
        public void ConnectShowsDeviceConnected()
        {
            using (Bench bench = new Bench())
            {
                bench.connect();
                Assert.Equal("Disconnect", bench.control<Button>("btnConnect").Text);
                // Connecting sends A0 and nothing else.
                Assert.Equal(new[] { "A0" }, bench.Commands);
            }
        }

        [Fact]
        public void ConnectWithoutPortOrToUnavailablePortShowsError()
        {
            using (Bench bench = new Bench())
            {
                // With no port chosen, only the selection error shows, and the button stays
                // Connect.
                bench.click("btnConnect");
                bench.settle(100);
                Assert.True(bench.control<Label>("lblErrorSelect").Visible);
                Assert.Equal("Connect", bench.control<Button>("btnConnect").Text);

                bench.choosePort(bench.strPort);
                // The port is chosen while it exists and then removed, so the selection error
                // clears and the port error shows instead.
                bench.unplug();
                bench.click("btnConnect");
                bench.settle(100);
                Assert.False(bench.control<Label>("lblErrorSelect").Visible);
                Assert.True(bench.control<Label>("lblErrorComPort").Visible);
                Assert.Equal("Connect", bench.control<Button>("btnConnect").Text);
                Assert.False(bench.control<GroupBox>("gbData").Enabled);
            }
        }

        [Fact]
        public void DisconnectSendsA5AndDisablesStoredData()
        {
            using (Bench bench = new Bench())
            {
                bench.connect();
                // The second click on the same button disconnects, which sends A5.
                bench.click("btnConnect");
                bench.waitFor(() => bench.Commands.Contains("A5"));
                // The device receives A5 before the window has finished updating, so the messages
                // run a while longer before the checks.
                bench.settle(100);
                Assert.Equal("Connect", bench.control<Button>("btnConnect").Text);
                Assert.False(bench.control<GroupBox>("gbData").Enabled);
                Assert.False(bench.control<Label>("lbConnected").Visible);
            }
        }

        [Fact]
        public void DisconnectDuringConnectWaitOrReplyLeavesClosedPortAlone()
        {
            using (Bench bench = new Bench())
            {
                bench.choosePort(bench.strPort);
                bench.click("btnConnect");
                // Disconnect comes 200 ms after Connect, before Connect sends A0; the 1500 ms that
                // follow let any late reply or handler run.
                bench.settle(200);
                bench.click("btnConnect");
                bench.settle(1500);
                // Anything that a posted call threw would have been kept here.
                Assert.Empty(bench.context.failures);
                Assert.Equal(new[] { "A5" }, bench.Commands);

                // The reply to A1 waits in DataReceivedHandler when Disconnect closes the port. What
                // the handler throws ends the serial host, and the next Connect gets no reply.
                bench.connect();
                bench.click("btnDataRetrieve");
                bench.waitFor(() => bench.Commands.Contains("A1"));
                // The 40 ms leave the reply to A1 arriving just as Disconnect closes the port.
                bench.settle(40);
                bench.click("btnConnect");
                bench.settle(300);
                // The connect helper fails after 10 seconds if the device gives no reply.
                bench.connect();
            }
        }

        [Fact]
        public void ClosingWindowWhileConnectedSendsA5()
        {
            using (Bench bench = new Bench())
            {
                bench.connect();
                // Closing the window while connected also sends A5.
                bench.form.Close();
                bench.waitFor(() => bench.Commands.Contains("A5"));
            }
        }
    }
}
