// Stand-in for the framework's form stack (form.FormManager, as AppData.cs names it). The top form
// gets the updates and is the current one while it runs; all forms are drawn from the bottom up.
using System.Collections.Generic;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;

namespace form
{
	public class FormManager
	{
		private static FormManager instance_;

		private List<FormBase> forms_ = new List<FormBase>();
		private FormBase running_;
		private FormBase initing_;
		private Graphics g_ = new Graphics();
		private int fps_;
		private int fpsFrames_;
		private long fpsTime_;

		// Counts DrawAllForms calls; the form being drawn (GameView keeps touch areas by these).
		public int drawCount_;
		public FormBase drawingForm_;

		public static FormManager GetInstance()
		{
			if (instance_ == null) {
				instance_ = new FormManager();
			}
			return instance_;
		}

		public int GetFormCount()
		{
			return forms_.Count;
		}

		public FormBase GetForm(int index)
		{
			return forms_[index];
		}

		public FormBase GetTopForm()
		{
			return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
		}

		// The form whose Init is running (while it is on the stack), else the form whose update
		// is running, else the top form.
		public FormBase GetCurrentForm()
		{
			if (initing_ != null && forms_.Contains(initing_)) {
				return initing_;
			}
			return running_ ?? GetTopForm();
		}

		// The form is on the stack when its Init runs, so Init may pop it again.
		public bool Push(FormBase form)
		{
			forms_.Add(form);
			return Init(form);
		}

		private bool Init(FormBase form)
		{
			FormBase outer = initing_;
			initing_ = form;
			bool ret = form.Init();
			initing_ = outer;
			return ret;
		}

		// The new form goes right above parent, so forms pushed from one parent show in the order
		// they were pushed. A parent on top (or not on the stack) makes it a plain Push.
		public bool Push(FormBase parent, FormBase form)
		{
			int i = forms_.IndexOf(parent);
			if (i < 0 || i == forms_.Count - 1) {
				return Push(form);
			}
			forms_.Insert(i + 1, form);
			return Init(form);
		}

		public bool Pop()
		{
			return forms_.Count > 0 && Pop(GetTopForm());
		}

		// Removes form wherever it stands; when it was on top, the form below resumes.
		public bool Pop(FormBase form)
		{
			bool top = form == GetTopForm();
			int i = forms_.IndexOf(form);
			if (i < 0) {
				return false;
			}
			forms_.RemoveAt(i);
			// Forms pushed later in this update go where the running form stood.
			if (form == running_) {
				running_ = i > 0 ? forms_[i - 1] : null;
			}
			form.Finish();
			if (top && forms_.Count > 0) {
				GetTopForm().Resume();
			}
			return true;
		}

		// Every form leaves (the top first), then form becomes the only one.
		public bool ChangeCurrentForm(FormBase form)
		{
			RemoveAllForms();
			bool ret = Push(form);
			// Forms pushed later in this update go above the new current form.
			if (running_ != null) {
				running_ = form;
			}
			return ret;
		}

		public bool RemoveAllForms()
		{
			while (forms_.Count > 0) {
				FormBase f = forms_[forms_.Count - 1];
				forms_.RemoveAt(forms_.Count - 1);
				f.Finish();
			}
			return true;
		}

		// One frame of the top form.
		public bool Update()
		{
			fpsFrames_++;
			long now = System.Environment.TickCount64;
			if (now - fpsTime_ >= 1000) {
				fps_ = fpsFrames_;
				fpsFrames_ = 0;
				fpsTime_ = now;
			}
			running_ = GetTopForm();
			bool ret = running_ == null || running_.Update();
			running_ = null;
			return ret;
		}

		// Frames updated in the last whole second.
		public int GetFps()
		{
			return fps_;
		}

		// Renders the offscreens, then draws the forms from the bottom up on a cleared screen.
		public void DrawAllForms()
		{
			drawCount_++;
			g_.Clear();
			Offscreen.RenderAll();
			FormBase[] forms = forms_.ToArray();
			foreach (FormBase f in forms) {
				drawingForm_ = f;
				f.Draw(g_);
			}
			drawingForm_ = null;
		}
	}
}
