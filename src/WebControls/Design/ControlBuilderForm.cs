using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WebControls.Design
{
	/// <summary>
	/// Base of the builder dialogs: creates their OK, Cancel, Apply and close buttons and the
	/// caption label. A subclass gives them their places and texts.
	/// </summary>
	public class ControlBuilderForm : Form
	{
		protected Button btnOK;
		protected Button btnCancel;
		protected Button btnClose;
		protected Button btnApply;
		protected Label label1;

		public ControlBuilderForm()
		{
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.btnClose = new Button();
			this.btnApply = new Button();
			this.label1 = new Label();

			this.btnOK.Text = "OK";
			this.btnOK.DialogResult = DialogResult.OK;

			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;

			this.btnClose.Text = "X";
			this.btnClose.Size = new Size(24, 24);

			// A subclass that gives Apply neither place nor handler leaves it hidden.
			this.btnApply.Text = "Apply";
			this.btnApply.Visible = false;

			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.label1);
		}
	}
}
