/*
 * Widens bit sets to whole 32-bit words, and ORs two differently sized sets into a new array.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LanroNix.Extensions {
	public static class BitArrayExtensions {
		public static BitArray Expand(this BitArray self, int newLength) {
			// Rounds up to whole words, so newLength 40 gives 2 ints and a 64-bit result.
			int[] ints = new int[(newLength + 31) / 32];
			self.CopyTo(ints, 0);
			return new BitArray(ints);
		}
		
		public static BitArray SafeOr(this BitArray self, BitArray other) {
			int maxLength = Math.Max(self.Length, other.Length);
			BitArray selfExpanded = self.Expand(maxLength);
			BitArray otherExpanded = other.Expand(maxLength);
			
			// BitArray.Or needs equal lengths, which the matching word count of both expanded sets
			// ensures.
			selfExpanded.Or(otherExpanded);
			
			return selfExpanded;
		}
	}
}
