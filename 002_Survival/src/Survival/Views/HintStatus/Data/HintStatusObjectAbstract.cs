/*
 * Base for one hint box: HintStatusView fills it with SetData, sizes it with Resize, shows or
 * hides it and reads its animator.
 */
using Survival.Views.HintStatus.Data;
using UnityEngine;

namespace Survival.Views.HintStatus.Data
{
    public abstract class HintStatusObjectAbstract : MonoBehaviour
    {
        public abstract void SetData(HintStatusDataBase data);

        public abstract void Resize();

        public void SetActive(bool on)
        {
            gameObject.SetActive(on);
        }

        public Animator GetAnimator()
        {
            // Null when the object has no Animator; callers then skip it.
            return gameObject.GetComponent<Animator>();
        }
    }
}
