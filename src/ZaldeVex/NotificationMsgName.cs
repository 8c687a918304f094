/*
 * Enum of notification message names nested in NotificationMsgName; values count up from
 * COMMON_MSG at zero.
 */
using UnityEngine;

namespace ZaldeVex
{
	public class NotificationMsgName  {

        public enum Msg {
            COMMON_MSG,
            ReplaykitLiveError,
            ReplaykitStop,
            ReplaykitStart,
            ShareResult,
            ContextStackChange,
            LimitGiftFailedUpdate,
            IAPShopPriceUpdate,
            USER_MSG
        }
    }
}
