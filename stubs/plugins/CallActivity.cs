// Stand-in for the native Android dialog plug-in, the Java class
// com.werplay.androidutilities.CallActivity reached through AndroidJavaClass, which is not here: it
// prints the dialogs and toasts it is asked to show. The host presses a dialog's button, which
// calls pressedPositive, pressedNegative or pressedNeutral (with the dialog's tag) on the object
// whose name setObjectName gave, as the device does.
using System.Collections.Generic;
using UnityEngine;

namespace com.werplay.androidutilities
{
	public class CallActivity
	{
		static CallActivity made;
		static Dictionary<string, string> buttons;
		static string dialog_tag;
		string object_name;

		public static CallActivity getInstance()
		{
			if(made == null) made = new CallActivity();
			return made;
		}

		public void setObjectName(string name) { object_name = name; }

		public void dialogBoxWithOneButton(string title, string message, string positive, string icon, string tag)
		{
			show(title, message, tag, positive, null, null);
		}

		public void dialogBoxWithTwoButtons(string title, string message, string positive, string negative, string icon, string tag)
		{
			show(title, message, tag, positive, negative, null);
		}

		public void dialogBoxWithThreeButtons(string title, string message, string positive, string negative, string neutral, string icon, string tag)
		{
			show(title, message, tag, positive, negative, neutral);
		}

		public void toastLong(string message) { Debug.Log("[toast] " + message); }
		public void toastShort(string message) { Debug.Log("[toast] " + message); }

		void show(string title, string message, string tag, string positive, string negative, string neutral)
		{
			buttons = new Dictionary<string, string>();
			buttons["positive"] = positive;
			if(negative != null) buttons["negative"] = negative;
			if(neutral != null) buttons["neutral"] = neutral;
			dialog_tag = tag;
			Debug.Log("[dialog] " + title + ": " + message + " [positive: " + positive + "]"
			          + (negative != null ? " [negative: " + negative + "]" : "") + (neutral != null ? " [neutral: " + neutral + "]" : ""));
		}

		/// <summary>
		/// Presses a button (positive, negative or neutral) of the dialog on screen; false when no
		/// dialog offers it.
		/// </summary>
		public static bool press(string button)
		{
			if(buttons == null || !buttons.ContainsKey(button)) return false;
			buttons = null;
			GameObject target = GameObject.Find(made.object_name);
			if(target) target.SendMessage("pressed" + char.ToUpper(button[0]) + button.Substring(1), dialog_tag);
			return true;
		}
	}
}
