/*
 * Removes its object once no dialogs are open: it waits a second, then rechecks every second while
 * DialogManager reports open dialogs.
 */
#region

using System.Collections;
using Bejeweled.UI;
using UnityEngine;

#endregion

public class DestroyIfNoDialog : MonoBehaviour {
    void Start() {
        StartCoroutine(Check());
    }

    private IEnumerator Check() {
        yield return new WaitForSeconds(1f);
        while (DialogManager.Instance.AreDialogsOpen()) {
            yield return new WaitForSeconds(1f);
        }

        // With a UITween present, enabling it plays the tween, and its completion destroys the
        // object; otherwise the object is destroyed at once.
        var tweener = GetComponent<UITween>();
        if (tweener != null) {
            tweener.enabled = true;
            tweener.activeTween.setOnComplete(DeleteObject);
        }
        else {
            DeleteObject();
        }
    }

    private void DeleteObject() {
        Destroy(gameObject);
    }
}
