/*
 * Checks the gauge panels through command scripts run by Start.Run. It covers the deviation, cross
 * course and heading readouts during a run, the number wheel's wrap past north, and the gauge menu
 * that resizes, moves and saves panel sizes. Each test sets values or clicks buttons, lets frames
 * pass and matches lines of the returned text by prefix. Where an earlier line with the same
 * prefix must be skipped, the test cuts the text at a command first.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class GaugeTests
    {
        /// <summary>
        /// The wheel's digit labels are Instantiate copies, hence the (Clone) prefix. Each kept
        /// string starts at label, as in label "123".
        /// </summary>
        static string[] WheelLabels(string output)
        {
            return Start.Lines(output, "Number Label(Clone):").Select(l => l.Substring(l.IndexOf("label"))).ToArray();
        }

        [Fact]
        public void RunningGaugesShowDeviationCrossCourseAndHeading()
        {
            string output = Start.Run(
                "frame\n" +
                "set \"Snap Shot Interaction\" SnapShotInteraction.IsRunStarted true\n" +
                "set - GagePanelScript.CourseDeviationIncrement 50\n" +
                "set - GagePanelScript.CourseDeviationValue 120\n" +
                "set - GagePanelScript.CrossCourseSelectedRunValue 120\n" +
                "set - GagePanelScript.CrossCourseValue 123.25\n" +
                "set \"Status Panel\" StatusPanelScript.HeadingPanelText1 \"HDG 090\"\n" +
                "frame\nshow \"Course Deviation Panel\"\nshow \"Cross Course Panel\"\nshow \"Heading Panel\"\n" +
                "set \"Snap Shot Interaction\" SnapShotInteraction.IsRunStarted false\n" +
                "frame\nshow \"Course Deviation Panel\"\nshow \"Cross Course Panel\"\n");

            Assert.DoesNotContain("Exception", output);
            // With increment 50 the scale reads 250 down to 000 and back up in steps of 50, and a
            // deviation of 120 gives a 52-pixel bar on a left pivot.
            Assert.EndsWith("sprite width 52 enabled True pivot Left", Start.Line(output, "Course Deviation Bar:"));
            Assert.EndsWith("label \"250 200 150 100 050 000 050 100 150 200 250 \"", Start.Line(output, "Course Deviation Label:"));
            Assert.Contains("sprite width 90 enabled True", Start.Line(output, "Cross Course Bar:"));
            // Index 3 is the middle of the seven wheel labels, where 123.25 shows as 123.
            Assert.Equal("label \"123\"", WheelLabels(output)[3]);
            Assert.EndsWith("label \"HDG 090\"", Start.Line(output, "Heading Label 1:"));

            // Only text after the stop command is searched, so each line comes from the last show
            // and all four bars must be disabled.
            string stopped = output.Substring(output.IndexOf("IsRunStarted false"));
            foreach (string bar in new[] { "Course Deviation Bar", "Course Deviation Bar Highlight", "Cross Course Bar", "Cross Course Bar Highlight" })
            {
                Assert.Contains("enabled False", Start.Line(stopped, bar + ":"));
            }
        }

        [Fact]
        public void GaugeMenuResizesMovesAndSavesSizes()
        {
            // Both runs get the same temporary prefs file, so the fresh second run sees the sizes
            // the first saved. The finally block deletes the file even when an assertion fails.
            string prefs = Path.GetTempFileName();
            try
            {
                string output = Start.Run(
                    "frame\n" +
                    "send \"Options Button\" EnableGagePanelMenu Heading\nframe\n" +
                    "show \"Gage Options Panel\"\nshow \"Heading Panel\"\n" +
                    Start.Clicks("Gage Increase Size Button", 2) +
                    "get \"Heading Panel\" Transform.localScale.x\n" +
                    "send \"Gage Move Button\" OnClick\n" +
                    "get \"Heading Panel\" UIDragObject.enabled\n" +
                    "send \"Options Button\" EnableGagePanelMenu \"Camera Mount\"\n" +
                    Start.Clicks("Gage Decrease Size Button", 1) +
                    Start.Clicks("Gage Close Button", 1), prefs);
                string reloaded = Start.Run("frame\nget \"Gage Panel\" GagePanelScript.sizePanelArray\n", prefs);

                Assert.DoesNotContain("Exception", output + reloaded);
                Assert.EndsWith("label \"Heading Panel\"", Start.Line(output, "Title Label:"));
                Assert.StartsWith("Gage Move Button: active True", Start.Line(output, "Gage Move Button:"));
                Assert.StartsWith("Highlight: active True", Start.Line(output, "Highlight:"));
                // Two increase clicks on Heading leave its panel's scale at 3.5.
                Assert.Equal("Transform.localScale.x = 3.5", Start.Line(output, "Transform.localScale.x"));
                Assert.Equal("UIDragObject.enabled = True", Start.Line(output, "UIDragObject.enabled"));
                // After one decrease on Camera Mount and a close, the reloaded array starts with
                // 2.75 and holds 3 in the other slots.
                Assert.Equal("GagePanelScript.sizePanelArray = [2.75, 3, 3, 3]", Start.Line(reloaded, "GagePanelScript.sizePanelArray"));
            }
            finally
            {
                File.Delete(prefs);
            }
        }

        [Fact]
        public void GaugeSizesStayWithinTheirRanges()
        {
            // The sizes read after each long burst must be 6 then 2 for Heading and 2.25 then 0.5
            // for Altitude Deviation. The last read shows that panel's scale matches its size.
            string output = Start.Run(
                "frame\n" +
                "send \"Options Button\" EnableGagePanelMenu Heading\n" +
                Start.Clicks("Gage Increase Size Button", 14) + "get \"Gage Panel\" GagePanelScript.HeadingPanelSize\n" +
                Start.Clicks("Gage Decrease Size Button", 18) + "get \"Gage Panel\" GagePanelScript.HeadingPanelSize\n" +
                "send \"Options Button\" EnableGagePanelMenu \"Altitude Deviation\"\n" +
                Start.Clicks("Gage Increase Size Button", 6) + "get \"Gage Panel\" GagePanelScript.AltitudeDeviationSize\n" +
                Start.Clicks("Gage Decrease Size Button", 8) + "get \"Gage Panel\" GagePanelScript.AltitudeDeviationSize\n" +
                "get \"Altitude Deviation Panel\" Transform.localScale.x\n");

            Assert.Equal(new[] { "GagePanelScript.HeadingPanelSize = 6", "GagePanelScript.HeadingPanelSize = 2" }, Start.Lines(output, "GagePanelScript.HeadingPanelSize"));
            Assert.Equal(new[] { "GagePanelScript.AltitudeDeviationSize = 2.25", "GagePanelScript.AltitudeDeviationSize = 0.5" }, Start.Lines(output, "GagePanelScript.AltitudeDeviationSize"));
            Assert.Equal("Transform.localScale.x = 0.5", Start.Line(output, "Transform.localScale.x"));
        }

        [Fact]
        public void NumberWheelWrapsAroundNorth()
        {
            string output = Start.Run(
                "frame\nset - GagePanelScript.CrossCourseValue 1\nframe\nshow \"Number Wheel\"\n" +
                "set - GagePanelScript.CrossCourseValue 2\nframe\nshow \"Number Wheel\"\n" +
                "set - GagePanelScript.CrossCourseValue 359.5\nframe\nshow \"Number Wheel\"\n" +
                "set - GagePanelScript.CrossCourseValue 0.5\nframe\nshow \"Number Wheel\"\n");

            // Substring(7, 3) skips label, the space and the opening quote, leaving three digits.
            string[] labels = WheelLabels(output).Select(l => l.Substring(7, 3)).ToArray();
            // Each show gives seven labels with the value at index 3. A value of 1 gives 358 to
            // 004 with 360 below 001, and 359.5 centres on 359. A value of 0.5 centres on 000 with
            // 359 below.
            Assert.Equal(new[] { "358", "359", "360", "001", "002", "003", "004" }, labels.Take(7));
            Assert.Equal(new[] { "359", "360", "001", "002", "003", "004", "005" }, labels.Skip(7).Take(7));
            Assert.Equal(new[] { "356", "357", "358", "359", "360", "001", "002" }, labels.Skip(14).Take(7));
            Assert.Equal(new[] { "357", "358", "359", "000", "001", "002", "003" }, labels.Skip(21));
        }

        [Fact]
        public void CrossCourseBarHidesWithinATenth()
        {
            string output = Start.Run(
                "frame\nset \"Snap Shot Interaction\" SnapShotInteraction.IsRunStarted true\n" +
                "set - GagePanelScript.CrossCourseSelectedRunValue 120\n" +
                "set - GagePanelScript.CrossCourseValue 120.5\nframe\nshow \"Cross Course Bar\"\n" +
                "set - GagePanelScript.CrossCourseValue 120.05\nframe\nshow \"Cross Course Bar\"\n");

            string[] bar = Start.Lines(output, "Cross Course Bar:");
            // Being 0.5 off the selected run gives a 30-pixel bar on a right pivot, while 0.05
            // off, within a tenth, must hide it.
            Assert.EndsWith("sprite width 30 enabled True pivot Right", bar[0]);
            Assert.Contains("enabled False", bar[1]);
        }
    }
}
