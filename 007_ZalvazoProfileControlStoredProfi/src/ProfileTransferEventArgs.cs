/*
 * Event data for a profile transfer, carrying either progress counts or an error code with an
 * optional message.
 */
namespace Zalvazo.ProfileControl.StoredProfiles
{
    #region Using Statements
    using System;
    #endregion

    public class ProfileTransferEventArgs : EventArgs
    {
        public enum ErrorCodes
        {
            None,
            DataToSendIsNull,		//	There was no data or the data was NULL
            FailedToSend			//	There was a hardware error whilst sending
        }

        public ProfileTransferEventArgs(int count, int current)
        {
            OperaionCount = count;
            CurrentOpertation = current;

            // This is a fraction, not a percentage: current 3 of count 12 gives 0.25. A count of 0
            // gives infinity or NaN rather than an exception.
            PercentageComplete = (float) current / (float) count;

            Error = ErrorCodes.None;
        }

        /// <summary>
        /// The error constructors leave the counts and progress at 0.
        /// </summary>
        public ProfileTransferEventArgs(ErrorCodes error, String message)
        {
            Error = error;
            ErrorMessage = message;
        }

        public ProfileTransferEventArgs(ErrorCodes error)
        {
            Error = error;
        }

        public int OperaionCount { get; private set; }

        public int CurrentOpertation { get; private set; }

        public float PercentageComplete { get; private set; }

        public bool IsErrorNotification => Error != ErrorCodes.None;

        public ErrorCodes Error { get; private set; }

        public String ErrorMessage { get; private set; }
    }
}
