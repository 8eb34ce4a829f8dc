namespace Bravilia.Report.Model.Common
{
    /// <summary>
    /// One item of an enum list built by DataEnum.GetDataEnumList: the member's name, value and description.
    /// </summary>
    public class ListObject
    {
        public ListObject(string name, int value, string description)
        {
            Name = name;
            Value = value;
            Description = description;
        }

        public string Name { get; }
        public int Value { get; }
        public string Description { get; }
    }
}
