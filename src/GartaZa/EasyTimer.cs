using System;
using System.Collections.Generic;
using UnityEngine;

namespace GartaZa
{
    /// <summary>
    /// Delayed calls on scaled or unscaled time (TimerIManager makes them).
    /// </summary>
    public class EasyTimer : MonoBehaviour
    {
        private readonly List<KeyValuePair<float, Action>> calls = new List<KeyValuePair<float, Action>>();
        private string timerName;
        private TimeSource source;

        private float Now => source == TimeSource.UnscaledTime ? Time.unscaledTime : Time.time;

        public void SetTimer(string name, TimeSource type)
        {
            timerName = name;
            source = type;
        }

        public void AddTimer(float delay, Action callback) => calls.Add(new KeyValuePair<float, Action>(Now + delay, callback));

        private void Update()
        {
            float now = Now;
            List<KeyValuePair<float, Action>> due = calls.FindAll(c => c.Key <= now);
            calls.RemoveAll(c => c.Key <= now);
            foreach (KeyValuePair<float, Action> call in due)
            {
                call.Value?.Invoke();
            }
        }
    }

    public class Timer : EasyTimer
    {
    }
}
