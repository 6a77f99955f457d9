/*
 * Shows a read-only review of the current certificate request as one wizard step. When the
 * language is loaded and the request id differs from the last one shown, it rebuilds the rows in a
 * panel. It gets a map of field keys to enabled flags from the web service proxy and adds one
 * label, icon and value row for each enabled key. Each key is mapped to a name, and reflection
 * uses that name to find a non-public instance field on the request and a non-public static getter
 * on StringResources. Processing the step moves the wizard to INSTALL_CA, and validation always
 * passes.
 */
using System;
using System.Windows.Forms;
using EvroLor.ControlTemplate;
using System.Collections.Generic;
using EvroLor.Components.RequestWizard;
using ObdeNia.wizard;
using EvroLor.Resource;
using System.Reflection;
using System.Drawing;
using EvroLor.Fonts.FontAwesome;
using ObdeNia.logger;
using System.Linq;

namespace EvroLor.Components.RequestWizard
{
    public class ReviewDataContent : BaseComponent, WizardProcessObserver
    {
		/// <summary>
		/// Cached map of field key to enabled flag, in the order the proxy returns it; EnableFields
		/// refreshes it when it is null or ChangeRequest is set.
		/// </summary>
		private Dictionary<String, bool> enableFields;
		private System.ComponentModel.IContainer components;
		private AdvRichTextBox reviewData_text;
		private static readonly Logger LOGGER = LoggerFactory.Instance.GetLogger(typeof(ReviewDataContent));

		public ReviewDataContent()
        {
            InitializeComponent();
        }

		private Panel PanelData { get; set; }

		/// <summary>
		/// Starts true so the first read of EnableFields calls the proxy.
		/// </summary>
		private bool ChangeRequest { get; set; } = true;
		
		/// <summary>
		/// Starting at -1 makes the first LoadLanguage treat the request as changed, unless the
		/// request id is itself -1.
		/// </summary>
		private long LastRequestId { get; set; } = -1;

		private Dictionary<String, bool> EnableFields 
		{
			get
			{
				// Clearing ChangeRequest after the fetch means the many reads during one rebuild
				// make a single proxy call. The fetch uses RequestWizardModel.RequestId, while
				// LoadLanguage compares CertificateRequest.Id.
				if (enableFields == null || ChangeRequest)
                {
					EvroLorProxy.proxy.EvroLorWSProxy proxy = EvroLorProxy.proxy.EvroLorWSProxy.Instance;
					enableFields = proxy.ShowFieldsByRequest(RequestWizardModel.Instance.RequestId);
					ChangeRequest = false;
				}

				return enableFields;
			}
		}

        public override void LoadLanguage()
        {
            reviewData_text.Text = StringResources.reviewData_text;

			// For the same request, only the intro text is refreshed and the rows already built
			// stay as they are.
			ChangeRequest = RequestWizardModel.Instance.CertificateRequest.Id != LastRequestId;

			if (ChangeRequest)
			{
				LastRequestId = RequestWizardModel.Instance.CertificateRequest.Id;

				CreateOutputLabelAndValues();

				// Without rows the height is 200; otherwise it is the row count times the first
				// row's height plus margins. For example, 5 rows 30 high with a top margin of 10
				// give 5*(10+30+0)=200, which assumes all rows are the same height.
				int regularSize = 200;

				if (PanelData.Controls.Count > 0)
				{
					regularSize = PanelData.Controls.Count * 
					(
						PanelData.Controls[0].Margin.Top + PanelData.Controls[0].Height + PanelData.Controls[0].Margin.Bottom
					);
				}
				PanelData.Size = new Size(700, regularSize);
				PanelData.Invalidate();
			}	
        }

		override protected void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Set after the base load so the text box takes the background the control has at that
			// point.
			reviewData_text.BackColor = this.BackColor;

			Utility.Justify(reviewData_text);
		}

        void WizardProcessObserver.Process()
        {
			RequestWizardController.Instance.CurrentStep = RequestWizardSteps.INSTALL_CA;
		}

        bool WizardProcessObserver.Validate()
        {
			return true;
        }

		private void CreateOutputLabelAndValues()
        {
			var collections = PanelData.Controls;
			// Rows from the previous request are disposed and cleared before the new ones are stacked.
			foreach (Control row in collections.Cast<Control>().ToList())
				row.Dispose();
			collections.Clear();

			// Every row gets a top margin of 10, and top adds up each row's full height so the
			// rows stack vertically.
			var margin = new Padding(0, 10, 0, 0);
			var top = 0;
			foreach(var field in EnableFields.Keys)
            {
				LOGGER.Info("Field: " + field);
				LOGGER.Info("\tEnabled: " + EnableFields[field]);
				if(EnableFields[field])
                {
					var field_name = FieldKeyToFieldName(field);
					var outputLabelAndValues = new OutputLabelAndValue();

					outputLabelAndValues.Label = GetCreateOutputLabel(field_name);
					outputLabelAndValues.Icon = GetCreateOutputLabelIcon(field_name);
					outputLabelAndValues.Value = GetCreateOutputValue(field_name);
					LOGGER.Info("\tValue: " + outputLabelAndValues.Value);
					
					outputLabelAndValues.Margin = margin;
					outputLabelAndValues.Location = new Point(0, top);

					top += (outputLabelAndValues.Margin.Top + outputLabelAndValues.Height + outputLabelAndValues.Margin.Bottom);
					collections.Add(outputLabelAndValues);
				}
				else
                {
					// Disabled fields get no row, but their value is still read and logged.
					var field_name = FieldKeyToFieldName(field);
					var value = GetCreateOutputValue(field_name);
					LOGGER.Info("\tValue: " + value);
				}
            }
        }

		private string FieldKeyToFieldName(string fieldKey)
		{
			switch (fieldKey)
			{
				case "REQUEST_ID":
					return "id";
				case "TIPO_DOCUMENTO":
					return "documentType";
				case "DOCUMENTO_IDENTIDAD":
					return "documentId";
				case "PRIMER_NOMBRE":
					return "firstName";
				case "SEGUNDO_NOMBRE":
					return "middleName";
				case "PRIMER_APELLIDO":
					return "primaryLastName";
				case "SEGUNDO_APELLIDO":
					return "secondLastName";
				case "EMAIL":
					return "email";
				case "ORGANIZACION":
					return "organization";
				case "UNIDAD_ORGANIZATIVA":
					return "organizationalUnit";
				case "DIRECCION":
					return "address";
				case "TELEFONO":
					return "phone";
				case "CIUDAD":
					return "city";
				case "DEPARTAMENTO":
					return "province";
				case "PAIS":
					return "country";
				case "RAZON_SOCIAL":
					return "companyName";
				case "RUT":
					return "rut";
				case "DOMINIO":
					return "domain";
				// An unknown key gives an empty name, which matches no field, so its row has empty
				// text and the NULL icon.
				default:
					return string.Empty;
			}
		}

		private string GetCreateOutputValue(string field)
		{
			var obj = RequestWizardModel.Instance.CertificateRequest;
			if (obj == null)
			{
				return "";
			}

			// Only non-public instance fields whose names match exactly are found, so a property
			// or public field yields "".
			FieldInfo info = obj.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);

			if (info == null)
			{
				return "";
			}

			var objectValue = info.GetValue(obj);

			if (objectValue == null)
            {
				return "";
            }

			// A documentType of "DNI" is shown as "CI"; every other value is shown through
			// ToString.
			if (info.Name.Equals("documentType") && objectValue.Equals("DNI"))
            {
				return "CI";
            }

			return objectValue.ToString();
		}

		private FontAwesomeIcons GetCreateOutputLabelIcon(string field)
		{
			switch (field)
			{
				case "documentType":
				case "documentId":
					return FontAwesomeIcons.ADDRESS_CARD_O;
				case "firstName":
				case "middleName":
				case "primaryLastName":
				case "secondLastName":
					return FontAwesomeIcons.USER;
				case "email":
					return FontAwesomeIcons.AT;
				case "phone":
					return FontAwesomeIcons.MOBILE;
				case "rut":
				case "companyName":
				case "organization":
				case "organizationalUnit":
					return FontAwesomeIcons.INSTITUTION;
				case "address":
				case "city":
				case "province":
				case "country":
					return FontAwesomeIcons.MAP_MARKER;
				case "id":
				case "domain":
					return FontAwesomeIcons.QUESTION;
				default:
					return FontAwesomeIcons.NULL;
			}
		}

		private string GetCreateOutputLabel(string field)
		{
			// For example, "email" looks up get_request_email among the non-public static methods
			// and invokes it with no arguments.
			var methodName = "get_request_" + field;
			var methods = typeof(StringResources).GetMethods(BindingFlags.Static | BindingFlags.NonPublic);

			if (methods == null)
            {
				return "";
			}

			var method = methods.FirstOrDefault(s => s.Name.Equals(methodName));
			
			if (method == null)
			{
				return "";
			}

			var result = method.Invoke(null, null);

			if (result == null)
            {
				return "";
			}

			return result.ToString();
		}

		private void reviewDataLinkClicked(object sender, LinkClickedEventArgs e)
		{
			// Opens the URL detected in the intro text with the shell's default handler.
			System.Diagnostics.Process.Start(e.LinkText);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			PanelData = new Panel();
			reviewData_text = new AdvRichTextBox();
			this.SuspendLayout();

			reviewData_text.Location = new Point(41, 3);
			reviewData_text.Name = "reviewData_text";
			reviewData_text.SelectionAlignment = TextAlign.Justify;
			reviewData_text.Size = new Size(700, 200);
			reviewData_text.TabIndex = 1;
			reviewData_text.Text = "reviewData_text";
			reviewData_text.ReadOnly = true;
			reviewData_text.ForeColor = Utility.TextColor();
			reviewData_text.Font = Utility.ParagraphFont();
			reviewData_text.BorderStyle = BorderStyle.None;
			reviewData_text.DetectUrls = true;
			reviewData_text.LinkClicked += new LinkClickedEventHandler(reviewDataLinkClicked);

			PanelData.Location = new Point(41, 203);
			PanelData.Name = "panel";
			PanelData.TabIndex = 0;

			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoScroll = true;
			this.Controls.Add(reviewData_text);
			this.Controls.Add(PanelData);
			this.Margin = new Padding(0);
			this.Name = "ReviewDataContent";
			this.Size = new Size(783, 446);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
