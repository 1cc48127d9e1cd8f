namespace PageDesigner
{
    /// <summary>
    /// The CSS position values a control's HTML can take.
    /// </summary>
    public enum PositionType { @static, relative, absolute, @fixed, inherit }
}
