/*
 * Defines an enum with two members, BaseClass (0) and SubClass (1).
 */
using UnityEngine;

namespace RenleRa.Json.Examples {
	public enum JNObjectType {
		BaseClass, SubClass
	}
}
