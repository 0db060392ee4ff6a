/*
 * Describes the actions a rule can trigger: each Effect pairs an FxCode with display texts from
 * resources and the parameters a user fills in. The static effects table holds the built-in ones
 * at positions 2, 10, 11 and 12, and every other slot is null. A lookup by position must therefore
 * allow for null.
 */
using DorvaRia.Enums;
using DorvaRia.Properties;

namespace DorvaRia
{
    public class Effect
    {
        public FxCode Code { get; set; }

        public string Name { get; set; }

        public string Info { get; set; }

        public string Using { get; set; }

        /// <summary>
        /// The field is read-only, so callers can add or edit parameters but cannot replace the
        /// list.
        /// </summary>
        private readonly System.Collections.Generic.List<Parameter> _params = new System.Collections.Generic.List<Parameter>();
        public System.Collections.Generic.List<Parameter> Params { get {return _params;} }

        public Effect(FxCode cod, string name, string info, string usi, params Parameter[] par)
        {
            Code = cod;
            Name = name;
            Info = info;
            Using = usi;
            // Parameters keep the order given, which is the order callers see in Params.
            Params.AddRange(par);
        }

        /// <summary>
        /// Both value-setting effects end with a No/Yes choice labelled with the prioritize text.
        /// StopScan's only parameter is a No/Yes choice for marking the job as failed.
        /// </summary>
        public static Effect[] effects = 
        {
            null, null,
            new Effect (FxCode.SetValue, Resources.SetDocumentVarText, Resources.PutFixedValueInContrVarText, Resources.SetsPatternText,
                new Parameter(Resources.VariableText, ParameterType.ZoneName),
                new Parameter(Resources.ValueText, string.Empty),
                new Parameter(Resources.PrioritizeText, 0, 0, new [] { Resources.NoText, Resources.YesText })),
            null, null, null, null, null, null, null, 
            new Effect (FxCode.SetControl, Resources.SetControlVarText, Resources.PutFixedValueInContrVarText, Resources.SetsPatternText,
                new Parameter(Resources.ControlVariableText, ParameterType.Control),
                new Parameter(Resources.ValueText, ParameterType.ControlValue),
                new Parameter(Resources.PrioritizeText, 0, 0, new [] { Resources.NoText, Resources.YesText })),
            new Effect (FxCode.NoProcess, Resources.NoProcessText, Resources.SkipProcessingText, Resources.NoProcessText),
            new Effect (FxCode.StopScan, Resources.StopAnalysisText, Resources.StopAnalysisAtOnceText, Resources.StopAnalysisText, 
                new Parameter(Resources.MarkJobAsFailedText, 0, 0, new [] { Resources.NoText, Resources.YesText }))
        };
    }
}
