/*
 * Attribute for inspector fields that only stores the interface type the field's component must
 * implement.
 */
namespace LanroNix.EditorExtensions {
    using System;

    using UnityEngine;
    using LanroNix.Extensions;

    /// <summary>
  	/// Attribute used to filter components that implement an interface
  	/// </summary>
    public class InterfaceEditorAttribute : PropertyAttribute {
        public InterfaceEditorAttribute(Type memberType) {
            MemberType = memberType;
        }

        /// <summary>
        /// Set once by the constructor and read-only afterwards.
        /// </summary>
        public Type MemberType {
            get;
            private set;
        }
	}
}
