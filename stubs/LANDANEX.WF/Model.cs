// Stand-in for the host platform's workflow model (outside code, not in this repo), written from the module's
// callers: workflow descriptions, their predecessors and actions, and the result a business-object step reports.
// The method names (PreUI, BO, UI) and SaveWait are what the platform's dispatcher runs an action with.
namespace LANDANEX.WF.Model
{
    public class WFDesc
    {
        public int WFDescID { get; set; }
        public string Name { get; set; }
    }

    public class WFPre
    {
        public int? PreWFDescID { get; set; }
    }

    public class WFActionDesc
    {
        public int ActionDescID { get; set; }
        public int WFDescID { get; set; }
        public string Name { get; set; }
        // 2 = start action (the bill enters the workflow), 1 = any other.
        public int Type { get; set; }
        // 1 when the action brings the bill to a finished state.
        public int Finish { get; set; }
        public int FromState { get; set; }
        public int ToState { get; set; }
        // 1 for add and modify: the BO step waits for the form's save.
        public int SaveWait { get; set; }
        public string PreUI { get; set; }
        public string BO { get; set; }
        public string UI { get; set; }
    }

    public class BOInvokeResult
    {
        public bool Success { get; set; }
        public string ErrMsg { get; set; }
    }
}
