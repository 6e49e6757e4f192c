/*
 * Shared base for a news format's editor: it stores the bean, creates and initialises per-language
 * editors for the bean's languages, and moves content between the format's content object and
 * those editors. Subclasses supply the caption, the format and the per-language editor. They build
 * content from GetLocalizedContent, which reads only the editors returned by
 * GetFilledLocalizedContentViewModels. Internal link data is passed on to every per-language
 * editor.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View
{
  abstract class NewsContentViewModel<T, V> : ContentViewModel<T>, INewsContentViewModel<T>
    where T : NewsLocalizedContentViewModel<V> where V : LocalizedContent
  {
    protected NewsBean Bean { get; private set; }
    
    public abstract string Caption { get; }
    
    public void Init(NewsBean bean, IReadOnlyCollection<InternalLinkType> linkTypes)
    {
      // Bean is set before anything else here, so subclass code that reads Bean, such as
      // CreateLocalizedContentViewModel, finds it set if it is called from the steps below.
      Bean = bean;
      
      NewsContentFormat = GetNewsContentFormat();
      AddLocalizedContent(bean.Languages, bean.DefaultLanguageCode);

      foreach (var localizedContentViewModel in LocalizedContentViewModels)
      {
        localizedContentViewModel.Init(bean, linkTypes);
      }
    }
    
    public NewsContentFormat NewsContentFormat { get; private set; }
    public abstract INewsContent<LocalizedContent> GetContent();
    
    public void SetContent(INewsContent<LocalizedContent> newsContent)
    {
      // The cast throws InvalidCastException if the content is not an INewsContent<V> for this
      // format's localized type.
      SetContent((INewsContent<V>) newsContent);
    }
    
    protected IReadOnlyList<V> GetLocalizedContent()
    {
      return GetFilledLocalizedContentViewModels().Select(localizedContentViewModel => localizedContentViewModel.GetLocalizedContent()).ToList();
    }

    protected abstract NewsContentFormat GetNewsContentFormat();
    
    protected virtual void SetContent(INewsContent<V> newsContent)
    {
      SetContent(newsContent.LocalizedContent, SetLocalizedNewsContent);
    }

    static void SetLocalizedNewsContent(T localizedContentViewModel, V localizedNewsContent)
    {
      localizedContentViewModel.SetLocalizedContent(localizedNewsContent);
    }

    public void SetData(InternalLinksData internalLinksData)
    {
      foreach (var localizedContentViewModel in LocalizedContentViewModels)
      {
        localizedContentViewModel.SetData(internalLinksData);
      }
    }
  }
}
