/*
 * Plays GUIElement animation entries by dispatching each AnimationData on its event type to a
 * LeanTween tween, a particle effect through CanvasPFXManager, a sound, an image swap, or a list
 * of further entries loaded from a GUIElement resource. The tween methods share one loop scheme:
 * loop false gives a single run, and loop true with Clamp or PingPong sets that loop type and adds
 * a loop count only when it is positive. Entries started together run at once, each held back only
 * by its own delay. Prefab entries call back into Animate, so nesting is possible.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GUIDreamsRuntime : MonoBehaviour {

    static GUIDreamsRuntime instance = null;
    /// <summary>
    /// instance is assigned only here; the first access creates the runtime object.
    /// </summary>
    public static GUIDreamsRuntime Instance {

        get {
            if (instance == null) {
                GameObject o = new GameObject();
                instance = o.AddComponent<GUIDreamsRuntime>();
                o.name = "GUIDreamsRuntime";
                return instance;
            }
            else {
                return instance;
            }
        }
    }

    public void Animate(GUIElement.AnimationData d, GameObject gameObjectReference, GUIElement.IsCanvasObject ico) {
        DetermineAnimation(d, gameObjectReference, ico);
    }

    void DetermineAnimation(GUIElement.AnimationData animData, GameObject gameObjectReference, GUIElement.IsCanvasObject ico) {
        // Event types without a case here are ignored. Time and delay matter only to the tween
        // cases and the two canvas PFX cases, while PlayLocalPFX, MasterAudio and ChangeImage act
        // immediately.
        switch (animData.eventType) {
            case GUIElement.AnimationEventType.Position:
                // Canvas objects move through animData.rectTransform with the RectTransform
                // overload of move, and all others move locally through gameObjectReference, so
                // the two paths can target different objects.
                if (ico != GUIElement.IsCanvasObject.Yes) {
                    AnimatePosition(animData.pos, animData.time, animData.delay, animData.easing, gameObjectReference, animData.loop, animData.looptype, animData.loopCount);
                }
                else {
                    AnimateRectPosition(animData.pos, animData.time, animData.delay, animData.easing, animData.rectTransform, animData.loop, animData.looptype, animData.loopCount);
                }
                break;
            case GUIElement.AnimationEventType.RotateBy:
                AnimateRotationBy(animData.moveVal, animData.axis, animData.time, animData.delay, animData.easing, gameObjectReference, animData.loop, animData.looptype, animData.loopCount);
                break;
            case GUIElement.AnimationEventType.RotateTo:
                AnimateRotationTo(animData.rotation, animData.time, animData.delay, animData.easing, gameObjectReference, animData.loop, animData.looptype, animData.loopCount);
                break;
            case GUIElement.AnimationEventType.Scale:
                AnimateScale(animData.scale, animData.time, animData.delay, animData.easing, gameObjectReference, animData.loop, animData.looptype, animData.loopCount);
                break;
            case GUIElement.AnimationEventType.Alpha:
                // Alpha takes no loop settings and always runs once.
                AnimateAlpha(animData.alphaTo, animData.time, animData.delay, animData.easing, gameObjectReference);
                break;
            case GUIElement.AnimationEventType.PlayLocalPFX:
                // Plays the entry's ParticleSystem where it is, with no parenting or tracking.
                CanvasPFXManager.Instance.PlayLocalPFX(animData.localPFX);
                break;
            case GUIElement.AnimationEventType.LocalCanvasPFX:
                // Reparents the entry's existing ParticleSystem to the chosen canvas and makes it
                // track this element's RectTransform.
                CanvasPFXManager.Instance.AddPFXToCanvasAndTrackUIElement(gameObjectReference.GetComponent<RectTransform>(), animData.localPFX, animData.displayOrder, animData.delay);
                break;
            case GUIElement.AnimationEventType.CanvasPFX:
                // Loads the effect named by pfxlocation from Resources/pfx; the returned
                // ParticleSystem is not kept here.
                CanvasPFXManager.Instance.AddPFXToCanvasAndTrackUIElementAndReturnPFX(gameObjectReference.GetComponent<RectTransform>(), animData.pfxlocation, animData.displayOrder, animData.delay);
                break;
            case GUIElement.AnimationEventType.MasterAudio:
                MasterAudio.PlaySound(animData.masterAudioGroupName);
                break;
            case GUIElement.AnimationEventType.Fill:
                AnimateFill(animData.fillType, animData.fillImage, animData.fillto, animData.fillFrom, animData.time, animData.delay, animData.easing, gameObjectReference);
                break;
            case GUIElement.AnimationEventType.ChangeImage:
                SwitchImage(animData.imageHolder, animData.imageLocationAndName);
                break;
            case GUIElement.AnimationEventType.AnimationPrefab:
                // Loads further entries and feeds them back through Animate with the same target
                // and canvas flag.
                LoadAnimationDataFromPrefab(animData.animationPrefabLocationAndName, animData.prefabAnimationEventType, gameObjectReference, ico);
                break;
        }
    }

    void LoadAnimationDataFromPrefab(string locationandname, GUIElement.Action action, GameObject gameObjectReference, GUIElement.IsCanvasObject ico) {
        // Loads the GUIElement stored at that Resources path. The action picks one of its five
        // lists, and every entry in that list is started in the same call, so their own delays
        // decide what shows first.
        GUIElement e = (GUIElement)Resources.Load(locationandname, typeof(GUIElement));

        // Actions other than these five play nothing, and an AnimationPrefab entry inside a list
        // recurses again.
        switch (action) {
            case GUIElement.Action.AnimateDown:
                foreach (GUIElement.AnimationData anim in e.animateOnDown.elementAnimation) {
                    Animate(anim, gameObjectReference, ico);
                }
            break;

            case GUIElement.Action.AnimateIn:
                foreach (GUIElement.AnimationData anim in e.animationIn.elementAnimation) {
                    Animate(anim, gameObjectReference, ico);
                }
                break;

            case GUIElement.Action.AnimateOut:
                foreach (GUIElement.AnimationData anim in e.animationOut.elementAnimation) {
                    Animate(anim, gameObjectReference, ico);
                }
                break;

            case GUIElement.Action.AnimateUp:
                foreach (GUIElement.AnimationData anim in e.animateOnUp.elementAnimation) {
                    Animate(anim, gameObjectReference, ico);
                }
                break;

            case GUIElement.Action.Highlight:
                foreach (GUIElement.AnimationData anim in e.animatehighlight.elementAnimation) {
                    Animate(anim, gameObjectReference, ico);
                }
                break;
        }
    }

    void SwitchImage(Image holder, string location) {
        // Loads the sprite synchronously as soon as the entry is dispatched, with no time or delay
        // applied.
        holder.sprite = (Sprite)Resources.Load(location, typeof(Sprite));
    }

    void AnimateRectPosition(Vector3 pos, float time, float delay, LeanTweenType easing, RectTransform rectTransform, bool loop, GUIElement.LoopType loopType, int loopCount) {
        // With loop false the default branch runs the tween once. With loop true the loop type
        // chooses clamp or ping-pong, and a loop type that is neither starts no tween at all.
        switch (loop) {
            case true:
                switch (loopType) {
                    case GUIElement.LoopType.Clamp:
                        // A count of zero or less leaves the loop count unset, so LeanTween's own
                        // default for the loop type applies; e.g. loopCount 3 sets three loops,
                        // while 0 or -1 adds no count.
                        if (loopCount <= 0) {
                            LeanTween.move(rectTransform, pos, time).setDelay(delay).setEase(easing).setLoopClamp();
                        }
                        else {
                            LeanTween.move(rectTransform, pos, time).setDelay(delay).setEase(easing).setLoopClamp().setLoopCount(loopCount);
                        }
                        break;

                    case GUIElement.LoopType.PingPong:
                        // Same rule as Clamp with the test reversed: only a positive count is
                        // passed on.
                        if (loopCount > 0) {
                            LeanTween.move(rectTransform, pos, time).setDelay(delay).setEase(easing).setLoopPingPong().setLoopCount(loopCount);
                        }
                        else {
                            LeanTween.move(rectTransform, pos, time).setDelay(delay).setEase(easing).setLoopPingPong();
                        }
                        break;
                }
                break;


            default:
                LeanTween.move(rectTransform, pos, time).setDelay(delay).setEase(easing);
                break;
        }
    }

    void AnimatePosition(Vector3 pos, float time, float delay, LeanTweenType easing, GameObject gameObjectReference, bool loop, GUIElement.LoopType loopType, int loopCount) {
        // Follows AnimateRectPosition's loop rules but calls moveLocal on the GameObject, so pos
        // is relative to the parent.
        switch (loop) {
            case true:
                switch (loopType) {
                    case GUIElement.LoopType.Clamp:
                        if (loopCount <= 0) {
                            LeanTween.moveLocal(gameObjectReference, pos, time).setDelay(delay).setEase(easing).setLoopClamp();
                        }
                        else {
                            LeanTween.moveLocal(gameObjectReference, pos, time).setDelay(delay).setEase(easing).setLoopClamp().setLoopCount(loopCount);
                        }
                        break;

                    case GUIElement.LoopType.PingPong:
                        if (loopCount > 0) {
                            LeanTween.moveLocal(gameObjectReference, pos, time).setDelay(delay).setEase(easing).setLoopPingPong().setLoopCount(loopCount);
                        }
                        else {
                            LeanTween.moveLocal(gameObjectReference, pos, time).setDelay(delay).setEase(easing).setLoopPingPong();
                        }
                        break;
                }
                break;


            default:
                LeanTween.moveLocal(gameObjectReference, pos, time).setDelay(delay).setEase(easing);
                break;
        }
    }

    void AnimateRotationTo(Vector3 rot, float time, float delay, LeanTweenType easing, GameObject gameObjectReference, bool loop, GUIElement.LoopType loopType, int loopCount) {
        // Same loop rules; rot is a target local rotation, not an amount added to the current one.
        switch (loop) {
            case true:
                switch (loopType) {
                    case GUIElement.LoopType.Clamp:
                        if (loopCount <= 0) {
                            LeanTween.rotateLocal(gameObjectReference, rot, time).setDelay(delay).setEase(easing).setLoopClamp();
                        }
                        else {
                            LeanTween.rotateLocal(gameObjectReference, rot, time).setDelay(delay).setEase(easing).setLoopClamp().setLoopCount(loopCount);
                        }
                        break;

                    case GUIElement.LoopType.PingPong:
                        if (loopCount > 0) {
                            LeanTween.rotateLocal(gameObjectReference, rot, time).setDelay(delay).setEase(easing).setLoopPingPong().setLoopCount(loopCount);
                        }
                        else {
                            LeanTween.rotateLocal(gameObjectReference, rot, time).setDelay(delay).setEase(easing).setLoopPingPong();
                        }
                        break;
                }
                break;


            default:
                LeanTween.rotateLocal(gameObjectReference, rot, time).setDelay(delay).setEase(easing);
                break;
        }
    }

    void AnimateRotationBy(float rot, GUIElement.Axis axis, float time, float delay, LeanTweenType easing, GameObject gameObjectReference, bool loop, GUIElement.LoopType loopType, int loopCount) {
        // Axis values other than Forward, Left and Right keep forward; e.g. Left with moveVal 90
        // turns the object 90 degrees about (-1, 0, 0).
        Vector3 axisVec = Vector3.forward;
        switch (axis) {
            case GUIElement.Axis.Forward:
                axisVec = Vector3.forward;
                break;
            case GUIElement.Axis.Left:
                axisVec = Vector3.left;
                break;
            case GUIElement.Axis.Right:
                axisVec = Vector3.right;
                break;
        }

        // Same loop rules as the other tweens; the turn is by rot degrees from the current
        // orientation.
        switch (loop) {
            case true:
                switch (loopType) {
                    case GUIElement.LoopType.Clamp:
                        if (loopCount <= 0) {
                            LeanTween.rotateAround(gameObjectReference, axisVec, rot, time).setDelay(delay).setEase(easing).setLoopClamp();
                        }
                        else {
                            LeanTween.rotateAround(gameObjectReference, axisVec, rot, time).setDelay(delay).setEase(easing).setLoopClamp().setLoopCount(loopCount);
                        }
                        break;

                    case GUIElement.LoopType.PingPong:
                        if (loopCount > 0) {
                            LeanTween.rotateAround(gameObjectReference, axisVec, rot, time).setDelay(delay).setEase(easing).setLoopPingPong().setLoopCount(loopCount);
                        }
                        else {
                            LeanTween.rotateAround(gameObjectReference, axisVec, rot, time).setDelay(delay).setEase(easing).setLoopPingPong();
                        }
                        break;
                }
                break;


            default:
                LeanTween.rotateAround(gameObjectReference, axisVec, rot, time).setDelay(delay).setEase(easing);
                break;
        }
    }

    void AnimateScale(Vector3 scale, float time, float delay, LeanTweenType easing, GameObject gameObjectReference, bool loop, GUIElement.LoopType loopType, int loopCount) {
        // Same loop rules; scale is the target local scale.
        switch (loop) {
            case true:
                switch (loopType) {
                    case GUIElement.LoopType.Clamp:
                        if (loopCount <= 0) {
                            LeanTween.scale(gameObjectReference, scale, time).setDelay(delay).setEase(easing).setLoopClamp();
                        }
                        else {
                            LeanTween.scale(gameObjectReference, scale, time).setDelay(delay).setEase(easing).setLoopClamp().setLoopCount(loopCount);
                        }
                        break;

                    case GUIElement.LoopType.PingPong:
                        if (loopCount > 0) {
                            LeanTween.scale(gameObjectReference, scale, time).setDelay(delay).setEase(easing).setLoopPingPong().setLoopCount(loopCount);
                        }
                        else {
                            LeanTween.scale(gameObjectReference, scale, time).setDelay(delay).setEase(easing).setLoopPingPong();
                        }
                        break;
                }
                break;


            default:
                LeanTween.scale(gameObjectReference, scale, time).setDelay(delay).setEase(easing);
                break;
        }
    }

    void AnimateAlpha(float to, float time, float delay, LeanTweenType easing, GameObject gameObjectReference) {
        // Runs once with no loop settings.
        LeanTween.alpha(gameObjectReference, to, time).setDelay(delay).setEase(easing);
    }

    /// <summary>
    /// Called on every tween step; o is the Image passed through setOnUpdateParam, so each tweened
    /// value goes straight into fillAmount.
    /// </summary>
    void UpdateFillValue(float v, object o) {
        (o as Image).fillAmount = v;
    }

    void AnimateFill(GUIElement.FillType fillType, Image fillImage, float to, float from, float time, float delay, LeanTweenType easing, GameObject gameObjectReference) {
        // FillType values other than these two start nothing.
        switch (fillType) {
            case GUIElement.FillType.FromTo:
                // gameObjectReference only owns the value tween, and the value lands on fillImage,
                // which may be a different object; e.g. from 0, to 1 and time 2 give fillAmount
                // 0.5 halfway on a linear ease.
                LeanTween.value(gameObjectReference, from, to, time).setEase(easing).setDelay(delay).setOnUpdate((float v, object o) => UpdateFillValue(v, o), null).setOnUpdateParam(fillImage);
                break;

            case GUIElement.FillType.To:
                // The start is read when the entry is dispatched, before the delay; e.g.
                // fillAmount 0.25 with to 1 tweens from 0.25 to 1.
                float currentValue = fillImage.fillAmount;
                LeanTween.value(gameObjectReference, currentValue, to, time).setEase(easing).setDelay(delay).setOnUpdate((float v, object o) => UpdateFillValue(v, o), null).setOnUpdateParam(fillImage);
                break;
        }
    }
}
