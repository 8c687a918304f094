using UnityEngine;

namespace ZaldeVex.UIFormawork
{
    /// <summary>
    /// UI窗体基类: the forms UIManager loads, with their buttons, openings and messages.
    /// </summary>
    public class BaseUIForm : MonoBehaviour
    {
        private UIType _CurrentUIType = new UIType();

        /// <summary>
        /// The path UIManager loaded this form from; CloseUIForm closes it under this name.
        /// </summary>
        internal string _UIFormName = string.Empty;

        public UIType CurrentUIType
        {
            get { return _CurrentUIType; }
            set { _CurrentUIType = value; }
        }

        /// <summary>
        /// Finds the child of that name anywhere below this form and makes delHandle its click.
        /// </summary>
        protected void RegisterButtonObjectEvent(string buttonName, EventTriggerListener.VoidDelegate delHandle)
        {
            Transform button = FindTheChildNode(transform, buttonName);
            if (button != null)
            {
                EventTriggerListener.Get(button.gameObject).onClick = delHandle;
            }
        }

        protected void OpenUIForm(string uiFormName)
        {
            UIManager.GetInstance().ShowUIForms(uiFormName);
        }

        protected void CloseUIForm()
        {
            UIManager.GetInstance().CloseUIForms(_UIFormName);
        }

        protected void ReceiveMessage(string messageType, MessageCenter.DelMessageDelivery handler)
        {
            MessageCenter.AddMsgListener(messageType, handler);
        }

        private static Transform FindTheChildNode(Transform parent, string childName)
        {
            Transform found = parent.Find(childName);
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in parent)
            {
                found = FindTheChildNode(child, childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
