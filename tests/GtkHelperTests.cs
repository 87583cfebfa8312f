/*
 * Checks Gtk helpers: the name rules of RegexModel, which answer a message box gives on Enter, and
 * the images of a pressed and released TitleBarButton. The static constructor initialises Gtk
 * once, before any test in the class creates a widget.
 */
using Gtk;
using Xunit;

namespace Solnoria.Tests
{
    public class GtkHelperTests
    {
        static GtkHelperTests()
        {
            Application.Init();
        }

        [Fact]
        public void NameRulesOfTheNewProjectWindowAndAnimationNames()
        {
            // Device names count as reserved both bare and with an extension, as with "lpt0.ccs";
            // "console" only starts with one and does not count.
            Assert.True(RegexModel.IsHasSystemReserveName("CON"));
            Assert.True(RegexModel.IsHasSystemReserveName("lpt0.ccs"));
            Assert.False(RegexModel.IsHasSystemReserveName("console"));
            Assert.True(RegexModel.IsHaveChinese("/home/用户/Projects"));
            Assert.False(RegexModel.IsHaveChinese("/home/user/Projects"));
            Assert.False(RegexModel.HasSpecialCharacter("walk_2"));
            // A space counts as special; underscores and digits do not.
            Assert.True(RegexModel.HasSpecialCharacter("walk 2"));
        }

        [Fact]
        public void MessageBoxEnterAnswersWithTheMainButton()
        {
            // Show returns only once the dialog is answered, so the answer is scheduled
            // beforehand: after 200 ms the default of every visible dialog is activated, as Enter
            // would do.
            GLib.Timeout.Add(200, () => {
                foreach (Window window in Window.ListToplevels())
                    if (window is Dialog && window.Visible)
                        window.ActivateDefault();
                return false;
            });
            var answer = MessageBox.Show("Quit?", new ButtonText("OK", "Cancel"), MessageBoxImage.Question, null, EnumMainButton.No, null);
            // The main button was set to No, so the default answers No even though the buttons are
            // labelled OK and Cancel.
            Assert.Equal(MessageBoxResult.No, answer);
        }

        [Fact]
        public void TitleBarButtonDropsThePressedLookOnRelease()
        {
            // Two separate 4×4 images, so Assert.Same can tell the normal image from the pressed
            // one.
            var normal = new Xwt.Drawing.Image(new Gdk.Pixbuf(Gdk.Colorspace.Rgb, false, 8, 4, 4));
            var button = new TitleBarButton { NormalImage = normal, PressedImage = new Xwt.Drawing.Image(new Gdk.Pixbuf(Gdk.Colorspace.Rgb, false, 8, 4, 4)) };
            var window = new Window("TitleBarButton");
            window.Add(button);
            window.ShowAll();
            var box = (EventBox)button.Child;
            // A ButtonPress first, then a second Click using that helper's default event type.
            TestPaths.Click(box, Gdk.EventType.ButtonPress);
            TestPaths.Click(box);
            var fixedBase = (Fixed)box.Child;
            // After release the first child shows the normal image again, and the second child
            // sits at X 2.
            Assert.Same(normal, ((MonoDevelop.Components.ImageView)((Alignment)fixedBase.Children[0]).Child).Image);
            Assert.Equal(2, ((Fixed.FixedChild)fixedBase[fixedBase.Children[1]]).X);
            window.Destroy();
        }
    }
}
