/*
 * Produces a bob offset that DoBobCycle ramps linearly from zero to BobAmount over BobDuration
 * seconds and then back, stepping once per fixed update; callers run it as a coroutine and read
 * Offset. With a zero duration both loops are skipped.
 */
using System.Collections;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    [System.Serializable]
    public class LerpControlledBob
    {
        public float BobDuration;
        public float BobAmount;

        private float m_Offset = 0f;

        // provides the offset that can be used
        public float Offset()
        {
            return m_Offset;
        }


        public IEnumerator DoBobCycle()
        {
            // make the camera move down slightly
            float t = 0f;
            while (t < BobDuration)
            {
                m_Offset = Mathf.Lerp(0f, BobAmount, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }

            // make it move back to neutral
            t = 0f;
            while (t < BobDuration)
            {
                m_Offset = Mathf.Lerp(BobAmount, 0f, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }
            // The last pass lerps with t still below BobDuration, so this sets exactly zero.
            m_Offset = 0f;
        }
    }
}
