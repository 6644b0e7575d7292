/*
 * Drives a soft mask's CutOff from a cooldown button every frame, so the mask follows the
 * cooldown's progress; Start caches the required SoftMaskScript.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace UnityEngine.UI.Extensions.Examples
{
    [RequireComponent(typeof(SoftMaskScript))]
    public class CooldownEffect_SAUIM : MonoBehaviour
    {
        // ButtonRef
        public CooldownButton cooldown;
        SoftMaskScript sauim;

        // Use this for initialization
        void Start()
        {
            // Null check
            if (cooldown == null)
            {
                Debug.LogError("Missing Cooldown Button assignment");
            }

            sauim = GetComponent<SoftMaskScript>();
        }

        // Update is called once per frame
        void Update()
        {
            // Mathf.Lerp clamps its third argument, so CutOff stays in 0 to 1; 2 seconds elapsed
            // of a 4 second timeout gives 0.5.
            sauim.CutOff = Mathf.Lerp(0f, 1f, cooldown.CooldownTimeElapsed / cooldown.CooldownTimeout);
        }
    }
}
