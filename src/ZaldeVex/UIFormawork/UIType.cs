namespace ZaldeVex.UIFormawork
{
    /// <summary>
    /// UI窗体类型: where a form goes and how it shows; each form's Awake sets its own.
    /// </summary>
    public class UIType
    {
        public UIFormType UIForms_Type = UIFormType.Normal;
        public UIFormShowMode UIForms_ShowMode = UIFormShowMode.Normal;
        public UIFormLucenyType UIForm_LucencyType = UIFormLucenyType.Lucency;
    }
}
