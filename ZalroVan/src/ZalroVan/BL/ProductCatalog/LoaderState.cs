/*
 * Describes one step of catalog loading as an enum value, an optional parameter and a display text
 * derived from both once in the constructor.
 */
namespace ZalroVan.BL.ProductCatalog {
    public class LoaderState {
        public LoaderState(StateEnum state, object stateParameter = null) {
            State = state;
            StateParameter = stateParameter;

            // StateName is computed only here; the private setters keep it matching State and
            // StateParameter.
            UpdateStateName();
        }

        public enum StateEnum {
            GettingCatalogFromTheStorage,
            LoadingCatalogFromServer,
            ApplyingCatalogDelta,
            GettingCatalogVersionFromServer,
            InitializingCatalog,
            LoadingCatalogFailed
        }

        public StateEnum State { get; private set; }

        public string StateName { get; private set; }

        public object StateParameter { get; private set; }

        private void UpdateStateName() {
            switch (State) {
                case StateEnum.GettingCatalogFromTheStorage:
                    StateName = "Getting catalog from the storage";
                    break;
                case StateEnum.GettingCatalogVersionFromServer:
                    StateName = "Checking for changes";
                    break;
                case StateEnum.ApplyingCatalogDelta:
                    StateName = "Applying changes";
                    break;
                case StateEnum.InitializingCatalog:
                    StateName = "Initializing catalog";
                    break;
                case StateEnum.LoadingCatalogFromServer:
                    // Only an int parameter is shown as a percentage, capped at 100: 42 gives
                    // Loading (42 %), 150 gives Loading (100 %), and null or a non-int value gives
                    // Loading....
                    StateName = StateParameter == null || !(StateParameter is int) ? "Loading..." : string.Format("Loading ({0} %)", (int)StateParameter <= 100 ? (int)StateParameter : 100);
                    break;
                case StateEnum.LoadingCatalogFailed:
                    StateName = "Failed to load catalog.";
                    break;
                // Reached only for values outside the declared members, such as an integer cast to
                // StateEnum.
                default:
                    StateName = "Unknown state";
                    break;
            }
        }
    }
}
