/*
 * Panel with two buttons: btn_report sends logs through BaseMM.report, and btn_close asks it to
 * hide the bar.
 */
using UnityEngine;
using mygui2;

class ReportBar : MyPanel2
{
	public ReportBar() : base("report_bar", false, 3000)
	{ 
		_depth = 8000;
		_show_mode = mygui2.ShowMode.default_mode;
		_hide_when_leave_scene = false;
	}
	
    protected override void OnClick(string id)
    {
		switch (id)
		{
			case "btn_report": BaseMM.report.ReportLogs(); break;
			case "btn_close": BaseMM.report.ShowReportBar(false); break;
		}
    }
}
