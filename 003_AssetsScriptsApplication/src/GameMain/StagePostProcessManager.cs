/*
 * Holds a set of post-processing profiles and fades to one of them, picked by array index or
 * passed directly, over a given duration through a fader.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

namespace Assets.Scripts.Application.GameMain
{
	public class StagePostProcessManager : MonoBehaviour
    {
        [SerializeField]
        PostProcessingProfile[] profileList = null;
        public PostProcessingProfile[] ProfileList { get { return profileList; } }

        [SerializeField]
        PostProcessorFader fader = null;

        /// <summary>
        /// An index at or past the end of the array is ignored. A negative index throws.
        /// </summary>
        public void FadePostProcess(int index, float duration)
        {
            if (index >= profileList.Length)
            {
                return;
            }

            FadePostProcess(profileList[index], duration);
        }

        public void FadePostProcess(PostProcessingProfile profile, float duration)
        {
            fader.FadeProfile(profile, duration);
        }
    }
}
