using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Bejeweled.View
{
    public class MoustacheEffect : MonoBehaviour
    {
        public Animator animator;

        private GameObject _temporaryGameObject;

        void OnDeleteGroupAction()
        {
            //Create parent GameObject under MoustacheEffect (by 1 canvas up from MoustacheEffect)
            _temporaryGameObject = new GameObject("_moustacheEffectParent");
            Canvas canvas = GetComponentInParent<Canvas>();
            _temporaryGameObject.transform.SetParent(canvas.gameObject.transform);

            //Place _moustacheEffectParent at MoustacheEffect's same location
            _temporaryGameObject.transform.position = this.transform.position;

            //Set MoustacheEffect as child to _moustacheEffectParent
            this.gameObject.transform.SetParent(_temporaryGameObject.gameObject.transform, true);

            animator.SetTrigger("OnDeleteGroupAction");
            animator.enabled = true;
        }

        void OnAnimationComplete()
        {
            if (_temporaryGameObject != null)
                Destroy(_temporaryGameObject);
        }
    }
}
