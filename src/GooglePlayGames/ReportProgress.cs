/*
 * Internal delegate reporting a double progress for an id, with a callback taking a bool result.
 */
using System;

namespace GooglePlayGames {
internal delegate void ReportProgress (string id, double progress, System.Action<bool> callback);
}
