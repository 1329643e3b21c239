using System;
using System.Collections.Generic;
using UnityEngine;
using Bejeweled;
using Bejeweled.Events;

// Opens dialogs from their templates under an anchor of the HUD (the modal dialog anchor unless one
// is given) and keeps the back stack of open dialogs: a dialog leaves it when it is destroyed, and
// LastDialogClosed is sent when the last one has gone.
public class DialogManager : MonoBehaviour
{
	public static DialogManager Instance { get; private set; }

	public GameObject GenericDialogPrefab;
	public GameObject GenericYesNoDialogPrefab;

	private readonly List<GameObject> backStack = new List<GameObject>();
	private bool dialogsWereOpen;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	void Update()
	{
		bool open = AreDialogsOpen();
		if (dialogsWereOpen && !open)
		{
			App.Instance.EventManager.SendEvent(new LastDialogClosed());
		}
		dialogsWereOpen = open;
	}

	public GameObject ShowDialog(GameObject template, Transform anchor = null)
	{
		GameObject dialog = Instantiate(template, anchor != null ? anchor : Hud.Instance.ModalDialogAnchor, false);
		backStack.Add(dialog);
		return dialog;
	}

	public GameObject ShowGenericDialog(string titleText, string descriptionText, string exitButtonText, string name = "", Action callback = null)
	{
		return GenericDialog.Create(GenericDialogPrefab, titleText, descriptionText, exitButtonText, name, callback);
	}

	public GameObject ShowGenericYesNoDialog(GenericYesNoDialog.DialogMode mode, string titleText, string descriptionText, string buttonText, string secondButtonText = "", string checkboxText = "", bool showCloseButton = true, Action<GenericYesNoDialog.DialogResult> handler = null, string name = null, Transform anchor = null)
	{
		return GenericYesNoDialog.Create(GenericYesNoDialogPrefab, mode, titleText, descriptionText, buttonText, secondButtonText, checkboxText, showCloseButton, handler, name, anchor);
	}

	public bool AreDialogsOpen()
	{
		backStack.RemoveAll(dialog => dialog == null);
		return backStack.Count > 0;
	}

	public void CloseAllDialogs()
	{
		foreach (GameObject dialog in backStack)
		{
			Destroy(dialog);
		}
		backStack.Clear();
	}
}
