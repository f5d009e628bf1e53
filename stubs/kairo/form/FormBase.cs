// Stand-in for the framework's form (kairo.unity.form.FormBase): a screen on the form stack, with
// its id, its soft-key labels, the virtual steps that FormManager calls, and its touch values.
using System.Collections.Generic;
using kairo.unity.surface;
using kairo.unity.ui;

namespace kairo.unity.form
{
	public class FormBase
	{
		private int id_;
		private string[] softLabels_ = new string[4];
		private Dictionary<int, int> touchValues_ = new Dictionary<int, int>();

		public FormBase(int id)
		{
			id_ = id;
		}

		public int GetId()
		{
			return id_;
		}

		// The labels of the left and right soft keys, and two more (unused by the stand-in).
		public void SetSoftLabel(string left, string right, string a, string b)
		{
			softLabels_[0] = left;
			softLabels_[1] = right;
			softLabels_[2] = a;
			softLabels_[3] = b;
		}

		public string GetLeftSoftLabel()
		{
			return softLabels_[0];
		}

		public string GetRightSoftLabel()
		{
			return softLabels_[1];
		}

		// The form's name in the host's printed stack.
		public virtual string GetStackName()
		{
			return GetType().Name;
		}

		// Called by FormManager when the form is put on the stack.
		public virtual bool Init()
		{
			return true;
		}

		// Called each frame while the form is on top.
		public virtual bool Update()
		{
			return true;
		}

		// Called when the form is on top again after the one above it was popped.
		public virtual bool Resume()
		{
			return true;
		}

		// Called when the form leaves the stack.
		public virtual bool Finish()
		{
			return true;
		}

		public virtual void Draw(Graphics g)
		{
		}

		// A touch on one of the form's areas; true leaves it to the default handling (GameView).
		public virtual bool OnTouchEvent(TouchEvent e)
		{
			return true;
		}

		// A touch value is kept under its id (the value's upper 16 bits).
		public virtual int GetTouchValue(int type, int index)
		{
			int v;
			return touchValues_.TryGetValue(type & unchecked((int)0xFFFF0000), out v) ? v : 0;
		}

		public virtual void SetTouchValue(int type, int value)
		{
			touchValues_[type & unchecked((int)0xFFFF0000)] = value;
		}

		// The pushed form goes right above this one.
		public bool Push(FormBase form)
		{
			return global::form.FormManager.GetInstance().Push(this, form);
		}

		// Removes this form, wherever it stands.
		public bool Pop()
		{
			return global::form.FormManager.GetInstance().Pop(this);
		}
	}
}
