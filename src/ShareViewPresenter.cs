/// <summary>
/// Quit and more-games dialog; its store links are handled by the base presenter.
/// </summary>
public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
}
