/*
 * One row of the closure-message settings list. It holds the closure reason it belongs to, the
 * stored message's id if there is one, a display label and the message format text. Each property
 * stores its value through SetProperty.
 */
using Lanrobex.App.ViewModels.Base;
using System;
namespace Lanrobex.App.ViewModels.Settings.ClosureMessage;

public class ClosureMessageItemViewModel : ViewModelBase
{
    #region Properties
    public Guid ClosureReasonId
    {
        get => closureReasonId;
        set => SetProperty(ref closureReasonId, value);
    }
    /// <summary>
    /// Null when no closure message exists for the reason. In that case the list view model fills
    /// MessageFormat with the reason's default format instead.
    /// </summary>
    public Guid? ClosureMessageId
    {
        get => closureMessageId;
        set => SetProperty(ref closureMessageId, value);
    }
    public String Label
    {
        get => label;
        set => SetProperty(ref label, value);
    }
    public String MessageFormat
    {
        get => messageFormat;
        set => SetProperty(ref messageFormat, value);
    }

    #endregion

    #region Fields
    Guid closureReasonId;
    Guid? closureMessageId;
    String label;
    String messageFormat;
    #endregion

    #region Constructors
    public ClosureMessageItemViewModel()
    {

    }
    #endregion
}
