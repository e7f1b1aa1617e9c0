using System;

namespace PaperPlaneTools
{
    public interface IAlertPlatformAdapter
    {
        /// <summary>
        /// Registers the action that runs when the alert closes.
        /// </summary>
        void SetOnDismiss(Action action);

        // Called when alert need to be shown.
        void Show(Alert alert);

        // Called when alert need to be dismissed.
        void Dismiss();

        void HandleEvent(string name,string value);
	}
}
