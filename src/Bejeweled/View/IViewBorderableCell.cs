/*
 * Describes a board cell that can be part of a drawn border. It gives its grid coordinates,
 * whether it belongs in the border under a given parent, and a way to make its location current.
 */
using UnityEngine;

namespace Bejeweled.View
{
    public interface IViewBorderableCell
    {
        int GridX();
        int GridY();
        bool IncludeInBorder(Transform parent);
        void MakeLocationCurrent();
    }
}
