/*
 * Plays a click and asks the dialog manager on SystemDialogCanvas, found by name at start, to open
 * the delete-save dialog.
 */
using UnityEngine;

public class DeleteSaveDataButton : MonoBehaviour
{
	GameObject SystemDialogObj;

	[SerializeField] PlaySound PlaySound;
	[SerializeField] AudioClip ClickSound;

	private void Start()
	{
		SystemDialogObj = GameObject.Find("SystemDialogCanvas");
	}

	public void DeleteSaveData()
	{
		SystemDialogObj.GetComponent<SystemDialogManager>().OpenDialogDeleteSave();
		PlaySound.Play(ClickSound);
	}
}
