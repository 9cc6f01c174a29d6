// Stand-in for the FreshMvvm package (not served here): only the members AppStandard calls.
// Builds a page model through FreshIOC and its page by name (XxxPageModel -> XxxPage in the
// model's assembly), wires them together and calls Init after the page's constructor.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Xamarin.Forms;

namespace FreshMvvm
{
    public static class FreshPageModelResolver
    {
        public static Page ResolvePageModel<T>() where T : FreshBasePageModel
        {
            return ResolvePageModel(null, (T)FreshIOCContainer.Instance.Resolve(typeof(T)));
        }

        internal static Page ResolvePageModel(object data, FreshBasePageModel pageModel)
        {
            Type modelType = pageModel.GetType();
            string modelName = modelType.FullName;
            Type pageType = modelName.EndsWith("PageModel")
                ? modelType.Assembly.GetType(modelName.Substring(0, modelName.Length - "Model".Length))
                : null;
            if (pageType == null)
            {
                throw new InvalidOperationException("FreshPageModelResolver: no page type for " + modelName);
            }
            Page page;
            try
            {
                page = (Page)Activator.CreateInstance(pageType);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
            pageModel.CurrentPage = page;
            pageModel.CoreMethods = new PageModelCoreMethods(page, pageModel);
            pageModel.WireEvents(page);
            pageModel.Init(data);
            page.BindingContext = pageModel;
            return page;
        }
    }
}
