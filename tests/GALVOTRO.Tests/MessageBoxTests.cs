/*
 * Tests for the themed message box and a resizable themed form, most of them driving a modal box
 * through Answer. Answer starts a UI timer and then calls the blocking show function. The modal
 * loop dispatches the timer's ticks, so a tick finds the box once it is visible and passes it to a
 * callback. That callback reads the box's named children through Part and clicks one button, whose
 * result show then returns. Each test first calls Theme.Initialize, because theme state is shared
 * between tests.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALVOTRO.Tests
{
    public class MessageBoxTests
    {
        /// <summary>
        /// Runs the modal call; once its box is on screen, hands it to answer, which reads it and
        /// clicks a button.
        /// </summary>
        private static DialogResult Answer(Func<DialogResult> show, Action<GarneroMessageBox> answer)
        {
            // Messages left by earlier tests' forms would otherwise reach the modal loop.
            Application.DoEvents();
            // A Windows Forms timer ticks on the UI thread through the message loop, so the modal
            // loop started by show runs these ticks every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.OfType<GarneroMessageBox>().FirstOrDefault();
                // A box that exists but is not yet on screen is skipped, and the next tick tries
                // again.
                if (box != null && box.Visible)
                {
                    // Stopping before the callback means only one box is ever answered, even while
                    // the click is closing it.
                    timer.Stop();
                    answer(box);
                }
            };
            timer.Start();
            try
            {
                // This blocks until a button closes the box, and returns the result that button
                // gave.
                return show();
            }
            finally
            {
                timer.Dispose();
                // A failed assertion leaves its box open; it must not answer the next test.
                Application.OpenForms.OfType<GarneroMessageBox>().ToList().ForEach(box => box.Close());
            }
        }

        /// <summary>
        /// Only direct children of the box are searched, and a name that no child has gives null.
        /// </summary>
        private static Control Part(Form box, string name)
        {
            return box.Controls[name];
        }

        [Fact]
        public void AskShowsTheQuestionWithYesAndNoAndReturnsTheButtonPressed()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var result = Answer(() => GarneroMessageBox.Ask(null, "Proceed?", "Question"), box =>
            {
                Assert.Equal("Question", box.Text);
                Assert.Equal("Proceed?", Part(box, "messageLabel").Text);
                // The message sits below the title bar rather than under it.
                Assert.True(box.Controls.OfType<GarneroTitleBar>().Single().Bottom <= Part(box, "messageLabel").Top);
                Assert.False(Part(box, "leftButton").Visible);
                Assert.Equal("Yes", Part(box, "centreButton").Text);
                Assert.Equal("No", Part(box, "rightButton").Text);
                // With no default button given, Yes in the centre takes the focus.
                Assert.Same(Part(box, "centreButton"), box.ActiveControl);
                ((Button)Part(box, "rightButton")).PerformClick();
            });
            Assert.Equal(DialogResult.No, result);
        }

        [Fact]
        public void ThreeButtonsSelectTheDefaultOneAndTakeCustomTexts()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var result = Answer(() => GarneroMessageBox.Ask(null, "Save?", "Close", "It changed.", "Save", "Discard", "Keep",
                MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3), box =>
            {
                // The extra text comes first, then a blank line, then the question.
                Assert.Equal("It changed." + Environment.NewLine + Environment.NewLine + "Save?", Part(box, "messageLabel").Text);
                Assert.Equal(new[] { "Save", "Discard", "Keep" }, new[] { "leftButton", "centreButton", "rightButton" }.Select(n => Part(box, n).Text));
                // Button3 selects the right button, since the texts fill left, centre and right in
                // order.
                Assert.Same(Part(box, "rightButton"), box.ActiveControl);
                Assert.NotNull(((PictureBox)Part(box, "iconPictureBox")).Image);
                ((Button)Part(box, "leftButton")).PerformClick();
            });
            // The left button keeps the Abort result even though its text was replaced with
            // "Save".
            Assert.Equal(DialogResult.Abort, result);
        }

        [Fact]
        public void ShowWithoutAnIconGivesOneOkButtonAndAStrayAmpersandStaysText()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var result = Answer(() => GarneroMessageBox.Show("Salt & pepper", "Done"), box =>
            {
                Assert.False(Part(box, "iconPictureBox").Visible);
                // With the icon hidden, the message moves left into the icon's place.
                Assert.Equal(Part(box, "iconPictureBox").Left, Part(box, "messageLabel").Left);
                // The ampersand is doubled so the label shows it rather than treating it as a
                // mnemonic prefix.
                Assert.Equal("Salt && pepper", Part(box, "messageLabel").Text);
                Assert.False(Part(box, "centreButton").Visible);
                Assert.Equal("OK", Part(box, "rightButton").Text);
                ((Button)Part(box, "rightButton")).PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
        }

        /// <summary>
        /// This subclass exists only so the hit test can reach GarneroForm's protected WndProc.
        /// </summary>
        private class Dialog : GarneroForm
        {
            public int HitTest(Point client)
            {
                return TestHelpers.HitTest(this, client, WndProc);
            }
        }

        [Fact]
        public void OnlyASizableDialogsEdgesResizeIt()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            using (var dialog = new Dialog { Size = new Size(300, 200) })
            {
                dialog.Show();
                // The WM_NCHITTEST codes are 10 (HTLEFT) at 2 px from the left edge and 17
                // (HTBOTTOMRIGHT) at 2 px from the bottom-right corner of the 300×200 form.
                Assert.Equal(10, dialog.HitTest(new Point(2, 100)));
                Assert.Equal(17, dialog.HitTest(new Point(298, 198)));
                dialog.Sizable = false;
                // Edge-sizing codes start at 10, so any answer below that means the edge no longer
                // resizes.
                Assert.InRange(dialog.HitTest(new Point(2, 100)), 0, 9);
            }
        }

        [Fact]
        public void UnsupportedButtonsThrow()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            Assert.Throws<NotSupportedException>(() => GarneroMessageBox.Show("Message", "Title", MessageBoxButtons.RetryCancel));
        }
    }
}
