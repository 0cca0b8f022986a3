/*
 * Binds the main city and overseas panels to their parts of the world view data. It then shows
 * exactly one of them according to the world state.
 */
using Assets.Src.SG.M.MWorld.View;
using FF.Event.Observable;
using FF.Unity;
using UnityEngine;

namespace Assets.Src.SG.M.MWorld.Visual
{
    class WorldPanel : MonoBehaviour
    {
        [SerializeField]
        private MainCityPanel mainCityPanel;
        [SerializeField]
        private OverseasPanel overseasPanel;
        
        public void BindData(WorldViewData vd)
        {
            mainCityPanel.BindData(vd.MainCity);
            overseasPanel.BindData(vd.Overseas);

            // The switch runs only when the state changes. A state other than the two handled
            // leaves both panels as they were.
            vd.State.OnChanged.AddHandler(source =>
                                          {
                                              switch(source.Value)
                                              {
                                                  case WorldState.MAIN_CITY:
                                                      mainCityPanel.SetActive(true);
                                                      overseasPanel.SetActive(false);
                                                      break;
                                                  case WorldState.OVERSEAS:
                                                      mainCityPanel.SetActive(false);
                                                      overseasPanel.SetActive(true);
                                                      break;
                                              }
                                          }
                                         );
        }
    }
}
