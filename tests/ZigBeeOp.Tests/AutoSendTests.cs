/*
 * Checks rule-driven automatic sending end to end: each test builds a rule list, saves it to a
 * file, loads it into a main window linked to a TcpPeer, starts auto send and drives the peer,
 * then asserts which bytes the peer got back. The tests cover start and stop triggers, which of
 * several matching rules answers, that disabled rules and a stopped session send nothing, and that
 * delayed sends are not lost.
 */
using System;
using System.Text;
using System.Threading;
using Xunit;
using ZigBeeOp.Data;

namespace ZigBeeOp.Tests
{
    public class AutoSendTests
    {
        /// <summary>
        /// Builds a rule that answers trigger with the ASCII bytes of send and has IsAlways set;
        /// valid false gives a rule that the list view shows unchecked and that sends nothing, as
        /// the first test checks.
        /// </summary>
        static SingleRule Rule(IEvent trigger, string send, bool valid)
        {
            SingleRule rule = new SingleRule(send);
            rule.TriggerEvent = new Event(trigger);
            rule.theSendData.Content = Encoding.ASCII.GetBytes(send);
            rule.IsAlways = true;
            rule.IsValid = valid;
            return rule;
        }

        /// <summary>
        /// A main window linked to the peer, with the rules loaded from a file.
        /// </summary>
        static MainForm LoadRules(BaseList rules, TcpPeer peer)
        {
            string file = TestHelper.WriteFile("rules.xml", "");
            Assert.True(rules.SaveToFile(file));
            MainForm form = TestHelper.NewMainForm();
            form.OpenLink(peer.Link);
            // Waiting for the connection here means each test's first send goes to a link that is
            // already up.
            Assert.True(TestHelper.WaitFor(() => form.mCore.IsConnected));
            Assert.True(form.LoadRules(file));
            return form;
        }

        [Fact]
        public void RulesFromAFileAnswerThePeerUntilStopped()
        {
            BaseList rules = new BaseList();
            rules.AppendItem(Rule(new OnActionEvent(emActionEventType.ActionBegin), "S", true));
            rules.AppendItem(Rule(new OnRecvAnything(), "A", true));
            CommonData spec = new CommonData();
            spec.Content = Encoding.ASCII.GetBytes("XY");
            rules.AppendItem(Rule(new OnRecvSpecData(spec), "B", true));
            rules.AppendItem(Rule(new OnRecvAnything(), "Z", false));

            using (TcpPeer peer = new TcpPeer())
            {
                MainForm form = LoadRules(rules, peer);
                try
                {
                    // Index 3 is the rule built with valid false.
                    Assert.False(form.mRuleListView.Items[3].Checked);

                    form.StartAutoSend();
                    Assert.True(TestHelper.WaitFor(() => peer.Received.Count == 1));
                    Assert.Equal("S", Encoding.ASCII.GetString(peer.Take()));

                    // 'Q' matches only the receive-anything rule, so one 'A' comes back.
                    peer.Send(Encoding.ASCII.GetBytes("Q"));
                    Assert.True(TestHelper.WaitFor(() => peer.Received.Count == 1));
                    // 'XY' matches both the receive-anything rule and the 'XY' rule; the one
                    // earlier in the list wins, so a second 'A' is expected and not 'B', and the
                    // disabled 'Z' rule adds nothing. The 200 ms sleep gives any extra reply time
                    // to arrive before Take.
                    peer.Send(Encoding.ASCII.GetBytes("XY"));
                    Assert.True(TestHelper.WaitFor(() => peer.Received.Count == 2));
                    Thread.Sleep(200);
                    Assert.Equal("AA", Encoding.ASCII.GetString(peer.Take()));

                    // After the stop, the same 'XY' must get no reply within 300 ms.
                    form.StopAutoSend();
                    peer.Send(Encoding.ASCII.GetBytes("XY"));
                    Thread.Sleep(300);
                    Assert.Empty(peer.Take());
                    Assert.Contains("Send:", form.GetLogWindowContent());
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void ABlockMatchingTwoRulesGetsOnlyTheFirstRulesReply()
        {
            CommonData spec = new CommonData();
            spec.Content = Encoding.ASCII.GetBytes("XY");
            BaseList rules = new BaseList();
            rules.AppendItem(Rule(new OnRecvSpecData(spec), "B", true));
            rules.AppendItem(Rule(new OnRecvAnything(), "A", true));

            using (TcpPeer peer = new TcpPeer())
            {
                MainForm form = LoadRules(rules, peer);
                try
                {
                    form.StartAutoSend();
                    peer.Send(spec.Content);
                    Assert.True(TestHelper.WaitFor(() => peer.Received.Count == 1));
                    // The sleep gives a second reply from the receive-anything rule time to
                    // arrive, so a lone 'B' shows that only the first matching rule answered.
                    Thread.Sleep(200);
                    Assert.Equal("B", Encoding.ASCII.GetString(peer.Take()));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void AStopRuleSendsOnceAtStopAndNothingIsSentAfterIt()
        {
            BaseList rules = new BaseList();
            rules.AppendItem(Rule(new OnActionEvent(emActionEventType.ActionStop), "P", true));
            // The 1200 ms sleep below runs past the one second in this rule's time, so any 'T' the
            // time rule still sent after the stop would be among the received bytes; only 'P',
            // from the stop rule, may be there.
            rules.AppendItem(Rule(new OnTimeEvent(emTimeEventType.TimeStart, DateTime.Today.AddSeconds(1)), "T", true));

            using (TcpPeer peer = new TcpPeer())
            {
                MainForm form = LoadRules(rules, peer);
                try
                {
                    form.StartAutoSend();
                    Thread.Sleep(100);
                    form.StopAutoSend();
                    // Checked right after StopAutoSend returns, before waiting for the stop rule's
                    // 'P'.
                    Assert.Equal(emPlayStatus.stop, form.mCore.AutoSendStatus);
                    Assert.True(TestHelper.WaitFor(() => peer.Received.Count == 1));
                    Thread.Sleep(1200);
                    Assert.Equal("P", Encoding.ASCII.GetString(peer.Take()));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void AQueuedSendNotYetDueIsStillSentAfterALaterOneComesDue()
        {
            CommonData first = new CommonData();
            first.Content = Encoding.ASCII.GetBytes("L");
            CommonData second = new CommonData();
            second.Content = Encoding.ASCII.GetBytes("E");
            BaseList rules = new BaseList();
            SingleRule late = Rule(new OnRecvSpecData(first), "late", true);
            // 'late' waits out a DelayTime of 600 while 'E', triggered 100 ms later, has no delay
            // set, so the later send falls due first; the peer must get 'E' and then all four
            // bytes of 'late'.
            late.DelayTime = 600;
            rules.AppendItem(late);
            rules.AppendItem(Rule(new OnRecvSpecData(second), "E", true));

            using (TcpPeer peer = new TcpPeer())
            {
                MainForm form = LoadRules(rules, peer);
                try
                {
                    form.StartAutoSend();

                    peer.Send(first.Content);
                    Thread.Sleep(100);
                    peer.Send(second.Content);
                    Assert.True(TestHelper.WaitFor(() => peer.Received.Count == 1));
                    Assert.Equal("E", Encoding.ASCII.GetString(peer.Take()));
                    Assert.True(TestHelper.WaitFor(() => peer.Received.Count == 4));
                    Assert.Equal("late", Encoding.ASCII.GetString(peer.Take()));
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
