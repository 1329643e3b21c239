/*
 * Declares CaretPosition and the text element contract: a shared material, a rebuild for a canvas
 * update stage, and an instance ID.
 */
using UnityEngine;
using UnityEngine.Rendering;
using TMPro;
using UnityEngine.UI;

namespace TMPro
{
    public enum CaretPosition { None, Left, Right }

    public interface ITextElement
    {
        Material sharedMaterial { get; }

        void Rebuild(CanvasUpdate update);

        int GetInstanceID();
    }
}
