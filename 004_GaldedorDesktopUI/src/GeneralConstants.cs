/*
 * Groups string constants in nested classes: the message-box icon type names, each equal to its
 * own constant name, and the application's title.
 */
namespace Galdedor.Core
{
    public static class GeneralConstants
    {
        /// <summary>
        /// Icon types of FormCustomMessageBox.
        /// </summary>
        public static class globalMessageBoxIconType
        {
            public const string InformationSign = "InformationSign";
            public const string StopSign = "StopSign";
            public const string QuestionSign = "QuestionSign";
        }

        public static class GaldeDorApplication
        {
            public const string ApplicationTitle = "Galdedor Desktop Alert";
        }
    }
}
