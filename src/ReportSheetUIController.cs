/*
 * A user control pairs a check box with a combo box of template sheets and raises TemplateChange
 * when either one changes. AddTemplate appends to a private list, rebuilds the combo items from it
 * and selects the first item. Callers can also set or read the selection by each item's ToString
 * text. Combo selection changes reach subscribers only while the box is checked, but check box
 * toggles always do.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WingSALD_II.ReportFormUI;
using SALDReport;

namespace WingSALD_II.ReportFormUIController
{
    public delegate void EventDirectPrintEndHandler(bool bPrintResult);

    public class ReportSheetUIController : ReportSheetUC
    {
        /// <summary>
        /// Backing delegate for TemplateChange; it stays null until something subscribes, so each
        /// raise checks for null first.
        /// </summary>
        private EventHandler _templateChangeEventHandler;
        private IContainer components;

        public event EventHandler TemplateChange
        {
            add { _templateChangeEventHandler += value; }
            remove { _templateChangeEventHandler -= value; }
        }

        public bool Checked
        {
            get { return shCheckBox1.Checked; }
            set { shCheckBox1.Checked = value; }
        }

        public string SheetTypeText
        {
            get { return shCheckBox1.Text; }
            set { shCheckBox1.Text = value; }
        }

        /// <summary>
        /// This list is the source the combo items are rebuilt from.
        /// </summary>
        private List<TemplateSheet> _templateList = new List<TemplateSheet>();

        public ReportSheetUIController()
        {
            shCheckBox1.CheckedChanged += shCheckBox1_CheckedChanged;
            templateCbx.SelectedValueChanged += templateCbx_SelectedValueChanged;
        }

        private void templateCbx_SelectedValueChanged(object sender, EventArgs e)
        {
            if (Checked && _templateChangeEventHandler != null)//"Select a template"에서 선택시, Checked=false인 상태에서 작동하지 않기 위함.
            {
                _templateChangeEventHandler(sender, e);
            }
        }

        private void shCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles are raised in both directions, so subscribers also hear when the sheet is
            // unchecked.
            if (_templateChangeEventHandler != null)
            {
                _templateChangeEventHandler(sender, e);
            }
        }

        public void AddTemplate(TemplateSheet templateSheet)
        {
            _templateList.Add(templateSheet);
            // Clearing and refilling the items drops the current selection, so the next step
            // selects the first item again.
            SetComboBox();
            if (templateCbx.Items.Count != 0)
            {
                // This selection fires SelectedValueChanged, which reaches subscribers only when
                // Checked is true.
                templateCbx.SelectedIndex = 0;
            }   
        }

        public TemplateSheet SelectedTemplateSheet
        {
            get
            {
                // Null when nothing is selected.
                return templateCbx.SelectedItem as TemplateSheet;
            }
        }

        public List<TemplateSheet> TemplateSheetList
        {
            // Returns the live list, so items added to it directly do not appear in the combo
            // until the next AddTemplate call.
            get { return _templateList; }
        }
        
        private void SetComboBox()
        {
            templateCbx.Items.Clear();
            foreach (TemplateSheet ts in _templateList)
            {
                templateCbx.Items.Add(ts);
            }
        }

        //외부에서 템플릿명으로 검색하여 Selected 할 경우
        public void SetSelectedTemplateSheet(string template)
        {
            foreach (object obj in templateCbx.Items)
            {
                // The first exact text match wins, and with no match the selection is left
                // unchanged.
                if (obj.ToString() == template)
                {
                    templateCbx.SelectedItem = obj;
                    break;
                }
            }
        }

        public string GetSelectedTemplateSheet()
        {
            if (templateCbx.SelectedItem != null)
            {
                return templateCbx.SelectedItem.ToString();
            }
            return string.Empty;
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
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ReportSheetUIController";
            ResumeLayout(false);
        }
    }
}
