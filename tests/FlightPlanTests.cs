/*
 * Checks strip picking in run selection mode by feeding command scripts to Start.Run and reading
 * lines of the text it returns. Every test begins with the RunSelection script. It then moves,
 * presses and releases the mouse at screen points. The tests assert on whether the indicator is
 * shown, on the selected strip's legId and, in one test, on how long selection mode lasts.
 */
using Xunit;

namespace Tests
{
    public class FlightPlanTests
    {
        /// <summary>
        /// Runs one frame, then turns GPS on and clicks the run select button, so selection mode is
        /// on before any mouse input.
        /// </summary>
        const string RunSelection = "frame\nset \"Snap Shot Interaction\" SnapShotInteraction.IsGPSActive true\nsend \"Run Select Button\" OnClick\n";

        [Fact]
        public void RunSelectionPicksTheStripUnderTheMouseForFiveSeconds()
        {
            string output = Start.Run(RunSelection + "mouse 512 100\nframe\nshow \"Selected Strip Indicator\"\nmouse 512 100 down\nframe\n"
                + "mouse 512 100 up\nframe\nget \"Snap Shot Interaction\" SnapShotInteraction.SelectedStrip.legId\n"
                + "wait 4.8\nget \"Run Select Button\" RunSelectButtonScript.IsRunSelection\n"
                + "wait 0.3\nget \"Run Select Button\" RunSelectButtonScript.IsRunSelection\n");
            Assert.DoesNotContain("Exception", output);
            Assert.StartsWith("Selected Strip Indicator: active True", Start.Line(output, "Selected Strip Indicator:"));
            Assert.Equal("SnapShotInteraction.SelectedStrip.legId = 1", Start.Line(output, "SnapShotInteraction.SelectedStrip.legId"));
            // Cutting the text at the wait command makes Start.Line match the IsRunSelection read
            // after 4.8 s rather than any earlier line. The second cut does the same at 4.8 + 0.3
            // = 5.1 s, just past five seconds.
            string timer = output.Substring(output.IndexOf("> wait 4.8"));
            Assert.Equal("RunSelectButtonScript.IsRunSelection = True", Start.Line(timer, "RunSelectButtonScript.IsRunSelection"));
            Assert.Equal("RunSelectButtonScript.IsRunSelection = False",
                Start.Line(timer.Substring(timer.IndexOf("> wait 0.3")), "RunSelectButtonScript.IsRunSelection"));
        }

        [Fact]
        public void MouseAwayFromEveryStripHidesTheIndicatorAndSelectsNothing()
        {
            string output = Start.Run(RunSelection + "mouse 512 100\nframe\nmouse 10 700 down\nframe\nshow \"Selected Strip Indicator\"\n"
                + "mouse 10 700 up\nframe\nget \"Snap Shot Interaction\" SnapShotInteraction.SelectedStrip\n");
            Assert.StartsWith("Selected Strip Indicator: active False", Start.Line(output, "Selected Strip Indicator:"));
            Assert.Equal("SnapShotInteraction.SelectedStrip = null", Start.Line(output, "SnapShotInteraction.SelectedStrip"));
        }

        [Fact]
        public void PsuJobShowsAGreenIndicatorAndPicksAStripByItsStart()
        {
            string output = Start.Run("set - FlyPlanLoader.globBoolRecord.is_PSU_job true\n" + RunSelection
                + "get \"Selected Strip Indicator\" MeshRenderer.material.color\nmouse 322 98\nframe\nshow \"Selected Strip Indicator\"\n"
                + "mouse 512 100\nframe\nshow \"Selected Strip Indicator\"\nmouse 322 98 down\nframe\nmouse 322 98 up\nframe\n"
                + "get \"Snap Shot Interaction\" SnapShotInteraction.SelectedStrip.legId\n");
            Assert.Equal("MeshRenderer.material.color = RGBA(0.000, 1.000, 0.000, 1.000)", Start.Line(output, "MeshRenderer.material.color"));
            // The first match follows the hover at 322,98 and the second the hover at 512,100.
            // That second point picks leg 1 in the first test, but shows nothing in a PSU job.
            string[] indicator = Start.Lines(output, "Selected Strip Indicator:");
            Assert.StartsWith("Selected Strip Indicator: active True", indicator[0]);
            Assert.StartsWith("Selected Strip Indicator: active False", indicator[1]);
            Assert.Equal("SnapShotInteraction.SelectedStrip.legId = 1", Start.Line(output, "SnapShotInteraction.SelectedStrip.legId"));
        }
    }
}
