/*
 * Connects the HUD window to its model. Listen gives each sub-panel of the view its part of the
 * model and subscribes to the view's Initialized event. When the view fires that event, the window
 * opens if the view is active, or else detaches its handlers. Unlisten undoes the subscription
 * that Listen made.
 */
namespace Survival.Windows
{
  using Survival.Models;
  using Survival.Views;

  public class HudPanelManager : PanelWindowManager<IHud>
  {
    public override void Listen()
    {
      // The view must be a HudPanelView, since the result is used without a null check.
      HudPanelView panelView = this.View as HudPanelView;
      panelView.Initialized += this.OnInitialized;
      panelView.Model = this.Model.Hud;
      panelView.Gsp.Model = this.Model;
      panelView.Cos.Model = this.Model.Core;
      panelView.Psp.Model = this.Model.Core.PlayerModel;
      panelView.Msp.Model = this.Model.Core.PlayerModel;
      panelView.Ssp.Model = this.Model.Core.PlayerModel;
      panelView.Lsp.Model = this.Model.Core.PlayerModel;
      panelView.Csp.Model = this.Model.Core;
      panelView.Crp.Model = this.Model.Core.RewardListModel;
      base.Listen();
    }

    private void OnInitialized()
    {
      if (this.View.IsActive)
      {
        this.Open();
      }
      else
      {
        // An inactive view drops its subscription here.
        this.Unlisten();
      }
    }

    public override void Unlisten()
    {
      HudPanelView panelView = this.View as HudPanelView;
      // This mirrors the subscription in Listen.
      panelView.Initialized -= this.OnInitialized;
      base.Unlisten();
    }

    private readonly HudPanelView _view;

    /// <summary>
    /// The HUD built tells the game its interface is up (the world's download waits on it).
    /// </summary>
    [Zenject.Inject]
    private void Construct(LoadLevelManager.Signals.OnInterfaceInitialized interfaceInitialized)
    {
      _view.Initialized += interfaceInitialized.Fire;
    }
  }
}
