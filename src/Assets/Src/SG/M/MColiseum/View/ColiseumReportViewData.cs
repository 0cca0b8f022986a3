using Assets.Src.SG.M.MCommon.Report;

namespace Assets.Src.SG.M.MColiseum.View.Report {
	
	/// <summary>ViewData for `ColiseumReportView`.</summary>
	class ColiseumReportViewData:ReportViewData {
	}
}
