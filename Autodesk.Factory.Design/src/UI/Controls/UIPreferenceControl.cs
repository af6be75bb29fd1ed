/*
 * Hosts two radio buttons in a flow panel inside a group box, with text and layout applied from
 * resources in InitializeComponent; UseFactoryOnlyInterface maps the choice to a bool by reading
 * and setting their checked states.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Autodesk.Factory.Design.UI.Controls
{
	/// <summary>
	/// Lets the user pick the dedicated factory interface or the full Inventor interface; the
	/// factory button starts checked.
	/// </summary>
	public class UIPreferenceControl : UserControl
	{
		private IContainer components;
		private RadioButton factoryRadioButton;
		private RadioButton inventorRadioButton;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

		protected override void Dispose(bool disposing)
		{
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			GroupBox groupBox1;
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Autodesk.Factory.Design.UI.Controls.UIPreferenceControl));
			this.flowLayoutPanel1 = new global::System.Windows.Forms.FlowLayoutPanel();
			this.factoryRadioButton = new global::System.Windows.Forms.RadioButton();
			this.inventorRadioButton = new global::System.Windows.Forms.RadioButton();
			groupBox1 = new global::System.Windows.Forms.GroupBox();
			groupBox1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			groupBox1.Controls.Add(this.flowLayoutPanel1);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			this.flowLayoutPanel1.Controls.Add(this.factoryRadioButton);
			this.flowLayoutPanel1.Controls.Add(this.inventorRadioButton);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			resources.ApplyResources(this.factoryRadioButton, "factoryRadioButton");
			this.factoryRadioButton.Checked = true;
			this.factoryRadioButton.Name = "factoryRadioButton";
			this.factoryRadioButton.TabStop = true;
			this.factoryRadioButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.inventorRadioButton, "inventorRadioButton");
			this.inventorRadioButton.Name = "inventorRadioButton";
			this.inventorRadioButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(groupBox1);
			this.Name = "UIPreferenceControl";
			groupBox1.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		public UIPreferenceControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// True exactly when the factory radio button is checked.
		/// </summary>
		internal bool UseFactoryOnlyInterface
		{
			get {
				return this.factoryRadioButton.Checked;
			}
			set {
				// Unchecking the factory button alone would leave neither button checked, so the
				// inventor button is set to the opposite value.
				this.factoryRadioButton.Checked = value;
				this.inventorRadioButton.Checked = !value;
			}
		}
	}
}
