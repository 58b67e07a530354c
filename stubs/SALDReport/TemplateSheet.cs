// Stand-in for the report renderer's templates (another program's; not rebuilt).
using System.Collections.Generic;

namespace SALDReport
{
	/// <summary>
	/// Template groups; the report dialog indexes its five sheet rows with them.
	/// </summary>
	public enum TemplateSheetGroup
	{
		Single = 0,
		Multi,
		Statistics,
		Timeline,
		TD,
		MAX
	} // enum TemplateSheetGroup

	/// <summary>
	/// One template: its name, its group and the data items it prints.
	/// </summary>
	public class TemplateSheet
	{
		private readonly string _name;

		public TemplateSheet(string name, TemplateSheetGroup groupName, IEnumerable<string> items)
		{
			this._name = name;
			this.GroupName = groupName;
			this.Items = new List<string>(items);
		} // TemplateSheet()

		public TemplateSheetGroup GroupName { get; private set; }

		/// <summary>The names of the data items that the template prints.</summary>
		public List<string> Items { get; private set; }

		public override string ToString()
		{
			return this._name;
		} // ToString
	} // class TemplateSheet

	public class TemplateSheetCollection : List<TemplateSheet>
	{
	} // class TemplateSheetCollection
} // namespace SALDReport
