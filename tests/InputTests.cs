/*
 * Covers keyboard axes, the scrollbar axis with its dead zone, and touch buttons that feed yaw.
 * Values are read back through the shared InputController by axis name. Frames use explicit deltas
 * so rates can be checked exactly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class InputTests : SceneTest
{
	private static float Axis(string name)
	{
		return InputController.Instance().GetAxis(name);
	}

	[Fact]
	public void HeldKeysDriveTheAxisWithinRangeAndReleasedItDecays()
	{
		AxisController axis = Add<AxisController>("Pitch");
		axis.axisName = "Pitch";
		axis.keys = new List<KeyCode> { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.W, KeyCode.S };
		axis.range = new Vector2(-1, 1);
		// One 0.1 s frame holding Up gives 0.2, and ten more saturate at the range maximum 1.
		// After release, one frame reads 0.2. Holding S for 2 s then drives the axis to the
		// minimum, -1.
		axis.sens = 2;
		axis.grav = 2;
		Input.Hold(KeyCode.UpArrow, true);
		Frames(1, 0.1f);
		Assert.Equal(0.2f, Axis("Pitch"), 4);
		Frames(10, 0.1f);
		Assert.Equal(1f, Axis("Pitch"), 4);
		Input.Hold(KeyCode.UpArrow, false);
		Frames(1, 0.1f);
		Assert.Equal(0.2f, Axis("Pitch"), 4);
		Input.Hold(KeyCode.S, true);
		Frames(20, 0.1f);
		Input.Hold(KeyCode.S, false);
		Assert.Equal(-1f, Axis("Pitch"), 4);
	}

	[Fact]
	public void AnAxisWithoutANameRemovesItself()
	{
		AxisController axis = Add<AxisController>("Unnamed");
		// An empty axisName makes the component destroy itself in its first frame.
		axis.axisName = "";
		Frames(1);
		Assert.Null(axis.gameObject.GetComponent<AxisController>());
	}

	[Fact]
	public void ScrollbarMapsThroughTheDeadZoneAndTintsTheBackground()
	{
		AxisControllerScrollbar bar = Add<AxisControllerScrollbar>("Scrollbar");
		bar.axis = "Throttle";
		bar.deadZone = 0.2f;
		bar.zeroColor = new Color(0, 0, 0, 0.5f);
		GameObject background = new GameObject("Background");
		background.transform.SetParent(bar.transform);
		Image bg = background.AddComponent<Image>();
		Frames(1);

		// With deadZone 0.2, bar value 0.9 maps to 0.75 and 0.1 to -0.75, while 0.55 maps to 0.
		// Positive values tint red and negative values tint blue, each by the square root of the
		// magnitude. Alpha comes from zeroColor.
		bar.HandleInput(0.9f);
		Assert.Equal(0.75f, Axis("Throttle"), 4);
		Assert.Equal(Mathf.Sqrt(0.75f), bg.color.r, 4);
		Assert.Equal(0f, bg.color.b);
		Assert.Equal(0.5f, bg.color.a, 4);

		bar.HandleInput(0.1f);
		Assert.Equal(-0.75f, Axis("Throttle"), 4);
		Assert.Equal(Mathf.Sqrt(0.75f), bg.color.b, 4);
		Assert.Equal(0f, bg.color.r);

		bar.HandleInput(0.55f);
		Assert.Equal(0f, Axis("Throttle"));
		Assert.Equal(0f, bg.color.r);
		Assert.Equal(0f, bg.color.b);
	}

	[Fact]
	public void TouchButtonsRaiseAndLowerYaw()
	{
		// Within two frames the button objects gain AxisControllerUIButton components. Holding
		// right for 10 frames reads Yaw 0.2; switching to left for 20 frames reads -0.2.
		RCCMobileButtons mobile = Add<RCCMobileButtons>("Buttons");
		mobile.leftButton = new GameObject("Left");
		mobile.rightButton = new GameObject("Right");
		Flyer("Craft", Vector3.zero, 20, 10).gameObject.AddComponent<FlyInputController>();
		Frames(2);
		AxisControllerUIButton right = mobile.rightButton.GetComponent<AxisControllerUIButton>();
		AxisControllerUIButton left = mobile.leftButton.GetComponent<AxisControllerUIButton>();

		right.OnPointerDown(new PointerEventData());
		Frames(10);
		Assert.Equal(0.2f, Axis("Yaw"), 3);
		right.OnPointerUp(new PointerEventData());
		left.OnPointerDown(new PointerEventData());
		Frames(20);
		Assert.Equal(-0.2f, Axis("Yaw"), 3);
	}
}
