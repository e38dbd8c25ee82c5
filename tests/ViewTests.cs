/*
 * Checks camera and view behaviour by printing cameras with show and reading values with get. It
 * covers pinch zoom and its hold flag, the zoom button with and without inverse zoom, switching
 * between overview, trackup and third-person views, UI camera swipes with a tap animation, and a
 * hidden toolbar entry. Positions are matched as printed text.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class ViewTests
    {
        [Fact]
        public void PinchZoomsByTheCameraHeightAndHoldsIsPinchForReleaseTime()
        {
            // At height 50 the camera shows size 100, and a pinch of 2 moves it to 51 with size
            // 102. IsPinch is still True 0.9 s after a pinch and False at 1.1 s. In the second
            // part, the Started pinch 0.5 s later keeps it True 1.2 s after the first pinch, so
            // the later pinch restarts the hold.
            string output = Start.Run("frame\nset \"Overview Camera\" Transform.position 0,50,0\nshow \"Overview Camera\"\npinch 2\n"
                + "show \"Overview Camera\"\nget - PinchToZoom.IsPinch\nwait 0.9\nget - PinchToZoom.IsPinch\nwait 0.2\nget - PinchToZoom.IsPinch\n"
                + "pinch 2\nwait 0.5\npinch 2 Started\nwait 0.7\nget - PinchToZoom.IsPinch\n");
            Assert.DoesNotContain("Exception", output);
            string[] cameras = Start.Lines(output, "Overview Camera:");
            Assert.Contains("camera position (0.0, 50.0, 0.0) size 100 orthographic", cameras[0]);
            Assert.Contains("camera position (0.0, 51.0, 0.0) size 102 orthographic", cameras[1]);
            Assert.Equal(new[] { "PinchToZoom.IsPinch = True", "PinchToZoom.IsPinch = True", "PinchToZoom.IsPinch = False", "PinchToZoom.IsPinch = True" },
                Start.Lines(output, "PinchToZoom.IsPinch"));
        }

        [Fact]
        public void ZoomButtonMovesTheOverviewCameraCloserOrWithInverseZoomFarther()
        {
            string output = Start.Run("frame\nsend \"Zoom In Button\" OnClick\nshow \"Overview Camera\"\n"
                + "set \"Snap Shot Interaction\" SnapShotInteraction.IsInverseZoom true\nsend \"Zoom In Button\" OnClick\n"
                + "send \"Zoom In Button\" OnClick\nshow \"Overview Camera\"\n");
            Assert.DoesNotContain("Exception", output);
            string[] cameras = Start.Lines(output, "Overview Camera:");
            Assert.Contains("camera position (0.0, 90.0, 0.0) size 90 orthographic", cameras[0]);
            // With IsInverseZoom set, two clicks move the camera from 90 to 110. The size is
            // matched loosely because float steps may land just below 110.
            Assert.Matches(@"camera position \(0\.0, 110\.0, 0\.0\) size (110|109\.9)[\d.]* orthographic", cameras[1]);
        }

        [Fact]
        public void TrackupButtonPutsTheTrackupCameraOverTheAirplane()
        {
            string output = Start.Run("frame\nsend \"Trackup Button\" OnClick\nget \"Camera Controller\" CameraControllerScript.CurrentView\n"
                + "frame\nget \"Trackup View\" TrackupViewScript.TrackUpMode\nshow \"Trackup Camera\"\n");
            Assert.DoesNotContain("Exception", output);
            Assert.Equal("CameraControllerScript.CurrentView = TRACKUP", Start.Line(output, "CameraControllerScript.CurrentView"));
            Assert.Equal("TrackupViewScript.TrackUpMode = True", Start.Line(output, "TrackupViewScript.TrackUpMode"));
            // CurrentView is TRACKUP right after the click, but TrackUpMode and the camera
            // position are read only after a frame.
            Assert.StartsWith("Trackup Camera: active True, position (0.0, 50.0, -90.0)", Start.Line(output, "Trackup Camera:"));
        }

        [Fact]
        public void ThirdPersonButtonThenOverviewButtonSwitchViews()
        {
            string output = Start.Run("frame\nsend \"Trackup Button\" OnClick\nframe\nsend \"Third Person Button\" OnClick\nframe\n"
                + "show \"Trackup Camera\"\nget - ThirdPersonButtonScript.IsThirdPerson\nsend \"Overview Button\" OnClick\n"
                + "get \"Camera Controller\" CameraControllerScript.CurrentView\nframe\nget - ThirdPersonButtonScript.IsThirdPerson\n"
                + "show \"Overview Camera\"\nshow \"Trackup Camera\"\n");
            Assert.DoesNotContain("Exception", output);
            string[] trackup = Start.Lines(output, "Trackup Camera:");
            Assert.StartsWith("Trackup Camera: active True, position (0.0, 10.0, -110.0)", trackup[0]);
            Assert.StartsWith("Trackup Camera: active False", trackup[1]);
            Assert.Equal(new[] { "ThirdPersonButtonScript.IsThirdPerson = True", "ThirdPersonButtonScript.IsThirdPerson = False" },
                Start.Lines(output, "ThirdPersonButtonScript.IsThirdPerson"));
            // The only CurrentView get follows the Overview click directly, so the view is
            // OVERVIEW before the next frame.
            Assert.Equal("CameraControllerScript.CurrentView = OVERVIEW", Start.Line(output, "CameraControllerScript.CurrentView"));
            Assert.StartsWith("Overview Camera: active True", Start.Line(output, "Overview Camera:"));
            Assert.EndsWith("orthographic", Start.Line(output, "Overview Camera:"));
        }

        [Fact]
        public void SwipesMoveTheUICameraAndATapPunchesAPanel()
        {
            string output = Start.Run("frame\nswipe Right\nshow \"UI Camera\"\nswipe Right\nswipe Right\nshow \"UI Camera\"\nswipe Up\n"
                + "show \"UI Camera\"\nswipe LowerLeftDiagonal\nshow \"UI Camera\"\nswipe UpperLeftDiagonal\nswipe Left\nshow \"UI Camera\"\n"
                + "tap \"Heading Panel\" 0 0 0\nframe 10\nshow \"Heading Panel\"\nwait 1.2\nshow \"Heading Panel\"\ntap - 0 0 0\n");
            Assert.DoesNotContain("Exception", output);
            // Splitting on '(' and ',' leaves the x coordinate at index 2. One Right gives 100,
            // two more stop at 200, and Up leaves x alone. The lower-left diagonal then brings it
            // to 100, and the upper-left diagonal with Left to 0.
            Assert.Equal(new[] { "100.0", "200.0", "200.0", "100.0", "0.0" },
                Start.Lines(output, "UI Camera:").Select(line => line.Split('(', ',')[2]));
            string[] panel = Start.Lines(output, "Heading Panel:");
            // Ten frames after the tap the panel is at neither scale 1 nor 3, and 1.2 s later it
            // is back at 1.
            Assert.DoesNotContain("scale (1.0, 1.0, 1.0)", panel[0]);
            Assert.DoesNotContain("scale (3.0, 3.0, 3.0)", panel[0]);
            Assert.EndsWith("scale (1.0, 1.0, 1.0)", panel[1]);
        }

        [Fact]
        public void HiddenTrackupEntryDisablesTheButtonAndEndsARunWithoutView()
        {
            string output = Start.Run("frame\nset \"Tool Bar\" ToolBarScript.Buttons.0.shown false\n"
                + "set \"Snap Shot Interaction\" SnapShotInteraction.IsRunStarted true\nframe\nshow \"Trackup Button\"\n"
                + "get \"Snap Shot Interaction\" SnapShotInteraction.IsRunStarted\nget \"Trackup View\" TrackupViewScript.TrackUpMode\n"
                + "set \"Overview Button\" OverviewButtonScript.IsOveriew false\nframe\nget \"Trackup View\" TrackupViewScript.TrackUpMode\n");
            // Hiding toolbar entry 0 turns off the Trackup Button's collider and the icon's
            // sprite, whose width reads 0. With a run started, the next frame logs the run as
            // ended and clears IsRunStarted. TrackUpMode reads False, then True once IsOveriew is
            // set false and a frame passes.
            Assert.Contains("collider enabled False", Start.Line(output, "Trackup Button:"));
            Assert.Contains("sprite width 0 enabled False", Start.Line(output, "Icon:"));
            Assert.NotNull(Start.Line(output, "Run has been completed or aborted!"));
            Assert.Equal("SnapShotInteraction.IsRunStarted = False", Start.Line(output, "SnapShotInteraction.IsRunStarted"));
            Assert.Equal(new[] { "TrackupViewScript.TrackUpMode = False", "TrackupViewScript.TrackUpMode = True" },
                Start.Lines(output, "TrackupViewScript.TrackUpMode"));
        }
    }
}
