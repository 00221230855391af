/*
 * Tests how Dtmf_Menu matches key presses against a list of dial choices. Run wires a menu to a
 * Call, records the digits and choice passed to Success, and sets an event on Failure; Keys
 * presses each digit in turn. The tests cover a one-key match while a longer choice shares its
 * prefix, a prefix that waits for more digits, a wrong sequence, Reset, the inter-digit timeout,
 * and replaying the prompt every reprompt_sec seconds until a choice is made or Cancel is called.
 */
using System.Collections.Generic;
using System.Threading;
using QMgrPlugIn;
using VCEHostNet;
using Xunit;

namespace QMgrPlugIn.Tests
{
    public class DtmfMenuTests
    {
        // The host's part: a call, a menu of choices, and the outcome the plug-in reports.
        class Run
        {
            public readonly Call Call = new Call();
            public string Entered;
            public Dtmf_Dial Chosen;
            /// <summary>
            /// An event rather than a flag, because a timeout failure may come later and the test
            /// must be able to wait for it.
            /// </summary>
            public readonly ManualResetEventSlim Failed = new ManualResetEventSlim();
            public Dtmf_Menu Menu;

            public Run(uint reprompt_sec, params Dtmf_Dial[] dials)
            {
                // Every menu here plays one prompt, "press-1-or-12", which the Played assertions
                // count.
                Menu = new Dtmf_Menu(Call, new List<string> { "press-1-or-12" }, new List<Dtmf_Dial>(dials), reprompt_sec, true);
                Menu.Success += (e, d) => { Entered = e; Chosen = d; };
                Menu.Failure += () => Failed.Set();
            }

            public void Keys(string digits) { foreach (char c in digits) Call.PressKey(c); }
        }

        [Fact]
        public void DigitSequenceEndsInSuccessWithTheCollectedDigits()
        {
            var one = new Dtmf_Dial("1", 0);
            var twelve = new Dtmf_Dial("12", 0);
            // With 0 as each choice's second argument, the key 1 resolves to choice "1" at once,
            // even though "12" starts with 1.
            var run = new Run(0, new Dtmf_Dial("9", 0), twelve, one);
            run.Keys("1");
            Assert.Equal("1", run.Entered);
            Assert.Same(one, run.Chosen);
            // No reprompt was set, so the prompt was played exactly once.
            Assert.Equal(new[] { "press-1-or-12" }, run.Call.Played);
        }

        [Fact]
        public void PartialMatchThenMoreDigitsFindsTheLongerChoice()
        {
            // With 5000 as the second argument, "12" is a prefix of "123" and stays pending, and
            // the 3 then completes it.
            var run = new Run(0, new Dtmf_Dial("123", 5000), new Dtmf_Dial("45", 5000));
            run.Keys("12");
            Assert.Null(run.Entered);
            run.Keys("3");
            Assert.Equal("123", run.Entered);
            Assert.False(run.Failed.IsSet);
        }

        [Fact]
        public void WrongSequenceFailsAtOnce()
        {
            var run = new Run(0, new Dtmf_Dial("12", 0), new Dtmf_Dial("3", 0));
            // "1" could still lead to "12", but "4" matches no choice, so Failure comes without
            // waiting for any timeout.
            run.Keys("14");
            Assert.True(run.Failed.IsSet);
            Assert.Null(run.Entered);
        }

        [Fact]
        public void ResetLetsTheCallerChooseAgain()
        {
            var run = new Run(0, new Dtmf_Dial("12", 0), new Dtmf_Dial("34", 0));
            run.Keys("1");
            // Reset drops the pending "1", so "34" is matched on its own and not read as "134".
            run.Menu.Reset(false, false);
            run.Keys("34");
            Assert.Equal("34", run.Entered);
            Assert.False(run.Failed.IsSet);
        }

        [Fact]
        public void InterDigitTimeoutFailsAPartialEntry()
        {
            // A 200 timeout with only "1" pressed must fail well within the 5-second wait.
            var run = new Run(0, new Dtmf_Dial("12", 200));
            run.Keys("1");
            Assert.True(run.Failed.Wait(5000));
            Assert.Null(run.Entered);
        }

        [Fact]
        public void RepromptStopsOnceAChoiceIsMade()
        {
            // The prompt repeats every second until a choice; after "1" no further plays may come
            // in 2.5 seconds.
            var run = new Run(1, new Dtmf_Dial("1", 0));
            run.Keys("1");
            Assert.Equal("1", run.Entered);
            int heard = run.Call.Played.Count;
            Thread.Sleep(2500);
            Assert.Equal(heard, run.Call.Played.Count);
        }

        [Fact]
        public void RepromptPlaysThePromptsAgainUntilCancelled()
        {
            var run = new Run(1, new Dtmf_Dial("1", 0));
            // After 1.5 seconds at least the first play and one repeat have happened. After Cancel
            // the count stays fixed and keys are ignored.
            Thread.Sleep(1500);
            run.Menu.Cancel();
            int heard = run.Call.Played.Count;
            Assert.True(heard >= 2);
            Thread.Sleep(1200);
            Assert.Equal(heard, run.Call.Played.Count);
            run.Keys("1");
            Assert.Null(run.Entered);
        }
    }
}
