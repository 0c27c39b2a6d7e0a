/*
 * Picks the handler for a catalog distribution entry by asking a fixed, ordered list of handlers
 * whether they accept it; the first that does is returned. The list is built once, on first use,
 * and serves only as a set of prototypes. Each lookup creates a fresh instance of the matching
 * type, so per-handler state such as a cached parsed URL never carries over between entries.
 */
using SchemaProviderDefinitions;
using System;
using System.Collections.Generic;
using LANVARIO.MelsaNex;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Holds all the handlers
    /// </summary>
    public static class DistributionInfoHandlers
    {
        private static List<IDistributionInfoHandler> _handlers;

        #region Private Properties

        private static List<IDistributionInfoHandler> Handlers
        {
            get
            {
                // Order matters: the URL-based handlers are tested before the file handler, and
                // the unknown handler accepts everything, so it must stay last or it would hide
                // every handler after it.
                if (_handlers == null)
                {
                    _handlers = new List<IDistributionInfoHandler>();
                    _handlers.Add(new WebArchiveDistributionInfoHandler());
                    _handlers.Add(new WmsDistributionInfoHandler());
                    _handlers.Add(new WfsDistributionInfoHandler());
                    _handlers.Add(new OpenStreetMapTileServerDistributionInfoHandler());
                    _handlers.Add(new TeltaTroRestTileServerDistributionInfoHandler());
                    _handlers.Add(new BingTileServerDistributionInfoHandler());
                    _handlers.Add(new FileDistributionInfoHandler());
                    _handlers.Add(new UnknownDistributionInfoHandler());
                }
                return _handlers;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a handler that can handle the specified distribution info
        /// </summary>
        /// <param name="info">The distribution info</param>
        /// <returns>The handler</returns>
        public static IDistributionInfoHandler GetHandler(IDistributionInfo info)
        {
            foreach (IDistributionInfoHandler handler in Handlers)
            {
                // A new instance per candidate means CanHandle runs on clean state and the
                // returned handler is not shared with later calls; every handler type therefore
                // needs a public parameterless constructor.
                IDistributionInfoHandler tempHandler = Activator.CreateInstance(handler.GetType()) as IDistributionInfoHandler;
                if (tempHandler.CanHandle(info))
                {
                    return tempHandler;
                }
            }
            return null;
        }

        #endregion
    }
}
