/// <summary>
/// Settings panel of the garage; the switches and dropdowns are handled by the base presenter.
/// </summary>
public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    #region UnityMethod
    private void Start()
    {
        ShowSettings(view.dropCamera, view.dropControl);
    }
    #endregion

    #region Method
    protected override void UpdateSettings()
    {
        view.UpdateSound(OnOff(SetManager.Instance.Sound));
        view.UpdateMirrors(OnOff(SetManager.Instance.UseMirrors));
    }
    #endregion
}
