// Stand-in for the DOTween tween plug-in (DG.Tweening): only the shake and the kill that the
// game calls, played over the engine stand-in's frame loop.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Shakes the position about where it stood, within strength, each frame for duration
        /// seconds.
        /// </summary>
        public static void DOShakePosition(this Transform target, float duration, float strength, int vibrato)
        {
            ShakeTween shake = target.gameObject.AddComponent<ShakeTween>();
            shake.origin = target.position;
            shake.strength = strength;
            shake.endTime = Time.time + duration;
        }

        /// <summary>
        /// Stops every tween on the target where it stands.
        /// </summary>
        public static void DOKill(this Component target)
        {
            foreach (ShakeTween shake in target.GetComponents<ShakeTween>())
                Object.Destroy(shake);
        }
    }

    public class ShakeTween : MonoBehaviour
    {
        internal Vector3 origin;
        internal float strength;
        internal float endTime;

        void Update()
        {
            if (Time.time >= endTime)
            {
                transform.position = origin;
                Destroy(this);
                return;
            }
            transform.position = origin + new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), Random.Range(-strength, strength));
        }
    }
}
