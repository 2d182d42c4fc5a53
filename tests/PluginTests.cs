/*
 * Checks the ad plugin's conversion of enums to Android codes and the dislike wrapper's forwarding
 * to its AndroidJavaObject, then the three joystick kinds driven by hand-made pointer events. Make
 * builds a stick at (200, 200) with a 100 by 100 background, sets the private background field by
 * reflection and runs one frame before use. The expected inputs follow from a radius of 50, half
 * the background: 25 pixels of travel read as 0.5 and 50 or more as 1.
 */
using System;
using System.Reflection;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class AdTests
{
    [Fact]
    public void SlotTypesHaveTheirFixedAndroidCodes()
    {
        // The codes skip 6, so a slot type's enum value can't stand in for its code; an undefined
        // value throws.
        var codes = new[] { 1, 2, 3, 4, 5, 7, 8, 9 };
        var types = (AdSlotType[])Enum.GetValues(typeof(AdSlotType));
        Assert.Equal(codes, Array.ConvertAll(types, t => t.ToAndroid()));
        Assert.DoesNotContain(6, codes);
        Assert.Throws<NotSupportedException>(() => ((AdSlotType)99).ToAndroid());
    }

    [Fact]
    public void OrientationsMapToOneAndTwo()
    {
        Assert.Equal(1, AdOrientation.Vertical.ToAndroid());
        Assert.Equal(2, AdOrientation.Horizontal.ToAndroid());
        Assert.Throws<NotSupportedException>(() => ((AdOrientation)7).ToAndroid());
    }

    class Listener : IDislikeInteractionListener { }

    [Fact]
    public void DislikeCallsReachTheJavaObjectByName()
    {
        // Each call is recorded on the Java object by method name, and the listener arrives
        // wrapped in a DislikeInteractionCallback.
        var java = new AndroidJavaObject("ad");
        var dislike = new AdDislike(java);
        var listener = new Listener();
        dislike.ShowDislikeDialog();
        dislike.SetDislikeInteractionCallback(listener);
        Assert.Equal("showDislikeDialog", java.calls[0].methodName);
        Assert.Equal("setDislikeInteractionCallback", java.calls[1].methodName);
        Assert.Same(listener, Assert.IsType<DislikeInteractionCallback>(java.calls[1].args[0]).listener);
    }
}

public class JoystickTests : GameTest
{
    static T Make<T>(out RectTransform background) where T : Joystick
    {
        var stick = new GameObject(typeof(T).Name, typeof(RectTransform));
        stick.transform.position = new Vector3(200, 200, 0);
        background = (RectTransform)new GameObject("背景", typeof(RectTransform)).transform;
        background.SetParent(stick.transform);
        background.anchoredPosition = Vector2.zero;
        background.sizeDelta = new Vector2(100, 100);
        var j = stick.AddComponent<T>();
        typeof(Joystick).GetField("background", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(j, background);
        Engine.RunFrames(1);
        return j;
    }

    static PointerEventData At(float x, float y) => new PointerEventData(null) { position = new Vector2(x, y) };

    [Fact]
    public void FixedJoystickReadsTheDragAndZeroesOnRelease()
    {
        var j = Make<FixedJoystick>(out _);
        // 25 pixels right of the centre is half the 50-pixel radius, 0.5; a drag 100 up is clamped
        // to 1.
        j.OnPointerDown(At(225, 200));
        Assert.Equal(0.5f, j.Horizontal, 3);
        j.OnDrag(At(200, 300));
        Assert.Equal(0f, j.Horizontal, 3);
        Assert.Equal(1f, j.Vertical, 3);
        j.OnPointerUp(At(0, 0));
        Assert.Equal(0f, j.Vertical);
    }

    [Fact]
    public void FloatingJoystickShowsTheBackgroundUnderTheTouch()
    {
        var j = Make<FloatingJoystick>(out var background);
        Assert.False(background.gameObject.activeSelf);
        // The background moves under the touch, (260, 180) - (200, 200) = (60, -20), and stays
        // there while dragging.
        j.OnPointerDown(At(260, 180));
        Assert.True(background.gameObject.activeSelf);
        Assert.Equal(new Vector2(60, -20), background.anchoredPosition);
        j.OnDrag(At(360, 180));
        Assert.Equal(1f, j.Horizontal, 3);
        Assert.Equal(new Vector2(60, -20), background.anchoredPosition);
        j.OnPointerUp(At(0, 0));
        Assert.False(background.gameObject.activeSelf);
        Assert.Equal(0f, j.Horizontal);
    }

    [Fact]
    public void DynamicJoystickFollowsPastItsThreshold()
    {
        var j = Make<DynamicJoystick>(out var background);
        // A drag 75 right is 25 past the radius, so the background follows by 25 and the input
        // reads 1; back at 250 the handle is 25 from the moved centre, 0.5, and the background
        // stays.
        j.OnPointerDown(At(200, 200));
        j.OnDrag(At(275, 200));
        Assert.Equal(new Vector2(25, 0), background.anchoredPosition);
        Assert.Equal(1f, j.Horizontal, 3);
        j.OnDrag(At(250, 200));
        Assert.Equal(new Vector2(25, 0), background.anchoredPosition);
        Assert.Equal(0.5f, j.Horizontal, 3);
        j.OnPointerUp(At(0, 0));
        Assert.False(background.gameObject.activeSelf);
    }
}
