// Stand-in for LeanTween: tweens that move a value from where it starts to where it ends, linearly, in scaled time, frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { linear, easeSpring, easeOutBounce }

public class LTDescr
{
    internal GameObject target;
    internal float time, delay, passed;
    internal bool pingPong;
    internal Action onComplete;
    /// <summary>Reads where the value starts, when the tween starts, and gives what sets it at a point from 0 to 1.</summary>
    internal Func<Action<float>> begin;
    Action<float> apply;

    /// <summary>
    /// The ease is ignored, so every tween in this stub is linear, unlike LeanTween, which follows
    /// the chosen easing curve.
    /// </summary>
    public LTDescr setEase(LeanTweenType easeType) => this;
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; return this; }

    /// <summary>False once the tween is over.</summary>
    internal bool Tick(float deltaTime)
    {
        if (!target) return false;
        if (delay > 0)
        {
            delay -= deltaTime;
            return true;
        }
        apply = apply ?? begin();
        passed += deltaTime;
        float lap = time > 0 ? passed / time : 1;
        if (pingPong)
        {
            apply((int)lap % 2 == 0 ? lap % 1 : 1 - lap % 1);
            return true;
        }
        apply(Math.Min(lap, 1));
        if (lap < 1) return true;
        onComplete?.Invoke();
        return false;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LeanTween()
    {
        Engine.LateFrame += () => tweens.RemoveAll(t => !t.Tick(Time.deltaTime));
        Engine.Resetting += tweens.Clear;
    }

    static LTDescr Add(GameObject target, float time, Func<Action<float>> begin)
    {
        var tween = new LTDescr { target = target, time = time, begin = begin };
        tweens.Add(tween);
        return tween;
    }

    static Vector3 Lerp(Vector3 from, Vector3 to, float at) => from + (to - from) * at;

    /// <summary>The alpha of the UI colours (Text, Image) on that object.</summary>
    public static LTDescr alpha(RectTransform rectTrans, float to, float time) => Add(rectTrans.gameObject, time, () =>
    {
        var graphics = rectTrans.GetComponents<Graphic>();
        var from = graphics.Select(g => g.color.a).ToArray();
        return at =>
        {
            for (int i = 0; i < graphics.Length; i++) graphics[i].color.a = from[i] + (to - from[i]) * at;
        };
    });

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) => Add(gameObject, time, () =>
    {
        var from = gameObject.transform.localScale;
        return at => gameObject.transform.localScale = Lerp(from, to, at);
    });

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) => Add(gameObject, time, () =>
    {
        var from = gameObject.transform.position;
        return at => gameObject.transform.position = Lerp(from, to, at);
    });

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time) => Add(gameObject, time, () =>
    {
        var from = gameObject.transform.localPosition.y;
        return at => gameObject.transform.localPosition.y = from + (to - from) * at;
    });

    public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time) => Add(gameObject, time, () =>
    {
        var from = gameObject.transform.localEulerAngles;
        return at => gameObject.transform.localEulerAngles = from + axis.normalized * (add * at);
    });
}
