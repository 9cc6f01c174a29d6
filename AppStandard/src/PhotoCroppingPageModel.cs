/*
 * Page model with no state or commands of its own; Init only passes its data to the FreshMvvm
 * base.
 */
using FreshMvvm;

namespace AppStandard
{
    public class PhotoCroppingPageModel : FreshBasePageModel
    {
        public PhotoCroppingPageModel() : base()
        {
        }

        public override void Init(object initData)
        {
            base.Init(initData);


        }
    }
}
