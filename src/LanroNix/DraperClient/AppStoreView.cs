/*
 * Exposes an IAppStoreView whose work is forwarded to AppStoreViewHandle, a SafeHandle over a
 * native pointer. The creating function here returns null, so every AppStoreView call takes its
 * null branch: LoadProduct does nothing, and ShowProduct and IsProductLoaded return false. The
 * handle's static helpers likewise do nothing or return false.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace LanroNix.DraperClient {
	public class AppStoreView : IAppStoreView {
		private AppStoreViewHandle handle;
		public AppStoreView() {
			handle = DraperAppStoreViewCreate();
		}
#region "C# SDK"
		private static AppStoreViewHandle DraperAppStoreViewCreate() {
			return null;
		}
		public void LoadProduct(string itemIdentifier) {
			if (handle != null) {
				handle.LoadProduct(itemIdentifier);
			} else {
				// not a real handle
			}
		}
		public bool ShowProduct() {
			if (handle != null) {
				return handle.ShowProduct();
			}
			return false;
		}
		public bool IsProductLoaded() {
			if (handle != null) {
				return handle.IsProductLoaded();
			}
			return false;
		}
#endregion
	}

#region "AppStoreViewHandle"
	public class AppStoreViewHandle : SafeHandle {
		/// <summary>
		/// Starts at IntPtr.Zero with ownsHandle true, so IsInvalid reports true until a non-zero
		/// pointer is stored.
		/// </summary>
		public AppStoreViewHandle() : base (IntPtr.Zero, true) {
		}

		private static void DraperAppStoreViewLoadProduct(AppStoreViewHandle appStoreViewPtr, string itemIdentifier) {
		}

		private static bool DraperAppStoreViewShowProduct(AppStoreViewHandle appStoreViewPtr) {
			return false;
		}

		private static bool DraperAppStoreViewIsProductLoaded(AppStoreViewHandle appStoreViewPtr) {
			return false;
		}

		private static void DraperAppStoreViewRelease(AppStoreViewHandle appStoreViewPtr) {
		}

		public override bool IsInvalid {
			get {
				return base.IsClosed || handle == IntPtr.Zero;
			}
		}

		/// <summary>
		/// SafeHandle calls this on release of a valid handle; returning true reports that the
		/// release succeeded.
		/// </summary>
		protected override bool ReleaseHandle() {
			DraperAppStoreViewRelease(this);
			return true;
		}

		public void LoadProduct(string itemIdentifier) {
			DraperAppStoreViewLoadProduct(this, itemIdentifier);
		}

		public bool ShowProduct() {
			return DraperAppStoreViewShowProduct(this);
		}

		public bool IsProductLoaded() {
			return DraperAppStoreViewIsProductLoaded(this);
		}
	}
#endregion
}
