/*
 * Keeps each UI form loaded after its first use, keyed by its path, so forms can be shown and
 * hidden without loading them again. ShowUIForms loads through LoadUIForm when the cached entry is
 * missing, then brings the form to the front, together with its mask for a pop-up. CloseUIForms
 * hides the form, and hides the mask only once no other cached pop-up is still active. GetInstance
 * makes the single instance on its first call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZaldeVex.UIFormawork
{
    /// <summary>
    /// UI管理器: loads each form once by its path and keeps it, under the node of the scene's
    /// "Canvas" that its UIFormType names (Normal, Fixed, PopUp), and shows or hides it. A pop-up
    /// shows the "_UIMaskPanel" of its node behind it.
    /// </summary>
    public class UIManager
    {
        private const string CanvasName = "Canvas";
        private const string MaskName = "_UIMaskPanel";

        private static UIManager _Instance = null;
        private Dictionary<string, BaseUIForm> _DicAllUIForms = new Dictionary<string, BaseUIForm>();

        public static UIManager GetInstance()
        {
            if (_Instance == null)
            {
                _Instance = new UIManager();
            }
            return _Instance;
        }

        public void ShowUIForms(string uiFormName)
        {
            BaseUIForm baseUIForm;
            // A form whose scene has been unloaded reads as null and is loaded again.
            if (!_DicAllUIForms.TryGetValue(uiFormName, out baseUIForm) || baseUIForm == null)
            {
                baseUIForm = LoadUIForm(uiFormName);
                if (baseUIForm == null)
                {
                    return;
                }
                // Storing the freshly loaded form replaces a destroyed entry under the same key.
                _DicAllUIForms[uiFormName] = baseUIForm;
            }

            if (baseUIForm.CurrentUIType.UIForms_Type == UIFormType.PopUp)
            {
                Transform mask = baseUIForm.transform.parent.Find(MaskName);
                if (mask != null)
                {
                    mask.gameObject.SetActive(true);
                    // The mask is raised first and the form after it, so the form ends up drawn
                    // above its own mask.
                    mask.SetAsLastSibling();
                }
            }
            baseUIForm.transform.SetAsLastSibling();
            baseUIForm.gameObject.SetActive(true);
        }

        /// <summary>
        /// Closing a form that is not open does nothing.
        /// </summary>
        public void CloseUIForms(string uiFormName)
        {
            BaseUIForm baseUIForm;
            if (!_DicAllUIForms.TryGetValue(uiFormName, out baseUIForm) || baseUIForm == null || !baseUIForm.gameObject.activeSelf)
            {
                return;
            }
            // The form is hidden before AnyPopUpOpen runs, so it no longer counts as open, and
            // closing the last pop-up hides the mask.
            baseUIForm.gameObject.SetActive(false);

            if (baseUIForm.CurrentUIType.UIForms_Type == UIFormType.PopUp && !AnyPopUpOpen())
            {
                Transform mask = baseUIForm.transform.parent.Find(MaskName);
                if (mask != null)
                {
                    mask.gameObject.SetActive(false);
                }
            }
        }

        private bool AnyPopUpOpen()
        {
            foreach (BaseUIForm form in _DicAllUIForms.Values)
            {
                // The null check skips cached forms whose objects have been destroyed.
                if (form != null && form.gameObject.activeSelf && form.CurrentUIType.UIForms_Type == UIFormType.PopUp)
                {
                    return true;
                }
            }
            return false;
        }

        private BaseUIForm LoadUIForm(string uiFormName)
        {
            GameObject canvas = GameObject.Find(CanvasName);
            GameObject go = null;
            if (canvas != null)
            {
                go = BundleLoad.instance.LoadBundle<GameObject>(uiFormName, canvas.transform) as GameObject;
            }
            if (go == null)
            {
                Debug.LogWarningFormat("UI form {0} can not be loaded", uiFormName);
                return null;
            }
            BaseUIForm baseUIForm = go.GetComponent<BaseUIForm>();
            baseUIForm._UIFormName = uiFormName;
            // Moves the form under the Canvas child named by its UIFormType text, such as "PopUp";
            // passing false keeps its local layout instead of its world position.
            go.transform.SetParent(canvas.transform.Find(baseUIForm.CurrentUIType.UIForms_Type.ToString()), false);
            return baseUIForm;
        }
    }
}
