/*
 * Drives the running app through Start.Run with a whole script of commands at once, then checks
 * panel behaviour by searching the printed lines by prefix. Matches come back in the order the
 * show and get commands printed them, so each index in an assertion depends on how many matching
 * lines earlier commands produced. Every test first asserts that the output contains no Exception.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class PanelTests
    {
        [Fact]
        public void PhotoAndNavigationOptionsChangeTheirPanels()
        {
            // Each Photo Configuration click is followed by shows of the button and the Photo
            // Panel. The two Edit List lines therefore give the panel's state after the first and
            // second click, and the Group button's two clicks show its label going from Ungroup to
            // Group.
            string output = Start.Run(
                "frame\n" +
                "send \"Photo Configuration Button\" OnClick\nshow \"Photo Configuration Button\"\nshow \"Photo Panel\"\n" +
                "send \"Photo Configuration Button\" OnClick\nshow \"Photo Configuration Button\"\nshow \"Photo Panel\"\n" +
                "send \"Photo Group Button\" OnClick\nshow \"Photo Group Button\"\n" +
                "send \"Photo Group Button\" OnClick\nshow \"Photo Group Button\"\n" +
                "send \"Photo Increase Size Button\" OnClick\nget \"Photo Panel\" Transform.localScale.x\n" +
                "send \"Navigation Move Button\" OnClick\n" +
                "get \"Navigation Panel\" UIDragObject.enabled\nget \"Navigation Options Panel\" GameObject.activeSelf\n" +
                "send \"Photo Move Button\" OnClick\nframe\n" +
                "send \"Options Button\" EnableNavigationPanelMenu\nsend \"Options Button\" EnablePhotoPanelMenu\nframe\n" +
                "show \"Photo Panel\"\nshow \"Navigation Panel\"\n");

            Assert.DoesNotContain("Exception", output);
            // Labels are read by position across every show in script order, so a show that prints
            // more or fewer Label lines changes which label indexes 0, 3, 6 and 7 meet.
            string[] labels = Start.Lines(output, "Label:");
            Assert.EndsWith("\"Apply Changes\"", labels[0]);
            Assert.EndsWith("\"Configuration\"", labels[3]);
            Assert.EndsWith("\"Ungroup\"", labels[6]);
            Assert.EndsWith("\"Group\"", labels[7]);
            string[] editList = Start.Lines(output, "Edit List:");
            Assert.StartsWith("Edit List: active True", editList[0]);
            Assert.StartsWith("Edit List: active False", editList[1]);
            Assert.Equal("Transform.localScale.x = 1.25", Start.Line(output, "Transform.localScale.x"));
            Assert.Equal("UIDragObject.enabled = True", Start.Line(output, "UIDragObject.enabled"));
            // The single Navigation Move click both turns on dragging of the Navigation Panel and
            // hides the Navigation Options Panel.
            Assert.Equal("GameObject.activeSelf = False", Start.Line(output, "GameObject.activeSelf"));
            Assert.StartsWith("Photo Move Button: active True", Start.Lines(output, "Photo Move Button:").Last());
            Assert.StartsWith("Photo Clipped Panel: active True", Start.Lines(output, "Photo Clipped Panel:").Last());
            Assert.StartsWith("Highlight: active True", Start.Lines(output, "Highlight:")[2]);
            Assert.StartsWith("Navigation Clipped Panel: active False", Start.Line(output, "Navigation Clipped Panel:"));
        }

        [Fact]
        public void AirplaneSettingsResizeTheTurnCircleAndClose()
        {
            // The tap at z = -90 on the airplane's collider opens the settings panel, which is
            // shown only after the following frame. The close click comes after wait 1 and a frame
            // before the last show.
            string output = Start.Run(
                "frame\ntap \"Airplane Collider\" 0 0 -90\nframe\nshow \"Airplane Settings Panel\"\n" +
                Start.Clicks("Airplane Increase Circle Size Button", 1) + "get \"Turn Radius Circle\" Transform.localScale.x\n" +
                Start.Clicks("Airplane Increase Circle Size Button", 8) + "get \"Turn Radius Circle\" Transform.localScale.x\n" +
                Start.Clicks("Airplane Decrease Circle Size Button", 12) + "get \"Turn Radius Circle\" Transform.localScale.x\n" +
                "wait 1\nsend \"Airplane Close Button\" OnClick\nframe\nshow \"Airplane Settings Panel\"\n");

            Assert.DoesNotContain("Exception", output);
            string[] menu = Start.Lines(output, "Airplane Settings Panel:");
            // The panel opened by the tap is expected at y = -120, and its second line, after the
            // close click and a frame, has its collider off.
            Assert.StartsWith("Airplane Settings Panel: active True, position (0.0, -120.0, 0.0)", menu[0]);
            Assert.EndsWith("collider enabled False", menu[1]);
            string[] close = Start.Lines(output, "Airplane Close Button:");
            Assert.StartsWith("Airplane Close Button: active True", close[0]);
            Assert.StartsWith("Airplane Close Button: active False", close[1]);
            // Readings come after 1 increase click, 8 more, then 12 decrease clicks, each taking
            // the value after " = ". With a 0.25 step from 1.25 the later values would pass 3 and
            // then fall below 0.5, so the expected 3 and 0.5 mark the scale's limits.
            Assert.Equal(new[] { "1.25", "3", "0.5" }, Start.Lines(output, "Transform.localScale.x").Select(l => l.Split(' ').Last()));
        }

        [Fact]
        public void FlightInfoFillsAfterItsDelayAndHidesOnTap()
        {
            // The two shows fall 0.3 s and 0.6 s after ResetFlightInfoPanel: the first finds the
            // labels empty and the second filled, so the fill delay lies between those times. The
            // later tap on the Overview Camera hides the labels and turns the panel's collider
            // off.
            string output = Start.Run(
                "frame\nsend \"Information Panel\" ResetFlightInfoPanel\nwait 0.3\nshow \"Information Panel\"\n" +
                "wait 0.3\nshow \"Information Panel\"\ntap \"Overview Camera\" 0 0 0\nframe\nshow \"Information Panel\"\n");

            Assert.DoesNotContain("Exception", output);
            string[] panel = Start.Lines(output, "Information Panel:");
            Assert.EndsWith("collider enabled True", panel[0]);
            Assert.EndsWith("collider enabled False", panel[2]);
            string[] photos = Start.Lines(output, "Planned Photos Label:");
            Assert.Equal("Planned Photos Label: active True, position (0.0, 0.0, 0.0), scale (1.0, 1.0, 1.0), label \"\"", photos[0]);
            Assert.EndsWith("label \"Planned Photos: 20\"", photos[1]);
            Assert.StartsWith("Planned Photos Label: active False", photos[2]);
            Assert.EndsWith("label \"Line Count: 4\"", Start.Lines(output, "Line Count Label:")[1]);
        }

        [Fact]
        public void MessageBoxShowsTextAndClosesOnTap()
        {
            // ResetOKMessageBox takes the title and the message as its two quoted arguments, and
            // the tap afterwards hides both labels with no frame command in between.
            string output = Start.Run(
                "frame\nsend \"Message Panel\" ResetOKMessageBox \"Warning\" \"Low battery\"\nshow \"Message Box OK\"\n" +
                "tap \"Overview Camera\" 0 0 0\nshow \"Message Box OK\"\n");

            Assert.DoesNotContain("Exception", output);
            string[] title = Start.Lines(output, "Title Label:");
            string[] message = Start.Lines(output, "Message Label:");
            Assert.StartsWith("Title Label: active True", title[0]);
            Assert.EndsWith("label \"Warning\"", title[0]);
            Assert.StartsWith("Message Label: active True", message[0]);
            Assert.EndsWith("label \"Low battery\"", message[0]);
            Assert.StartsWith("Title Label: active False", title[1]);
            Assert.StartsWith("Message Label: active False", message[1]);
        }
    }
}
