/*
 * Redeems a claim token with a remote claim service and adds the rewards it returns to the local
 * player's inventory. The constructor stores the HTTP abstraction, fixes the service base path and
 * product, and reads the local player's inventory, so App.LocalPlayer must be ready before
 * construction. RedeemClaimToken posts to a path built from the user id and the token. Its
 * callback decodes the reply, credits each item through AddRewardToInventory, and reports a single
 * outcome by sending a GameClaimService event.
 */
using UnityEngine;
using LanroNix.Utilities;
using Bejeweled;
using Bejeweled.Events;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameService {
    private IHttp http;
    private string endpoint;
    private string product;
    private IPlayerInventory playerInventory;

    public GameService(IHttp iHttp) {
        Bejeweled.Logger.SetFormat("GameClaimService", Bejeweled.Logger.FormatStyle.Green);

        http = iHttp;
        endpoint = @"https://claim-dev.example/claim/api/v1/products";
        product = "sandbox";

        playerInventory = App.LocalPlayer.Profile.GetInventory();
    }

    public void RedeemClaimToken(string userId, string claimToken) {

        // Post
        string url = endpoint + "/" + product + "/users/" + userId + "/tokens/" + claimToken;
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers["Content-Type"] = "application/json";

        // NOTE: unity's crappy Post function will fail if data is empty. Supply a space as a workaround.
        http.Post(url, " ", (int status, string responseBody) => {
            if (status == 200) {
                // Success to post. Check the return value.
                Hashtable payload = JSON.JsonDecode(responseBody) as Hashtable;
                if (null != payload) {
                    string item = payload["item"] as string;
                    // The "item" field is decoded twice: first into a string holding JSON text,
                    // then that text into a Hashtable of inventory keys to amounts. A null at any
                    // step reports MalformedData.
                    string itemText = (null != item) ? JSON.JsonDecode(item) as string : null;
                    Hashtable itemObject = (null != itemText) ? JSON.JsonDecode(itemText) as Hashtable : null;
                    if (null == itemObject) {
                        App.Instance.EventManager.SendEvent(new GameClaimService() { Status = GameClaimService.ClaimResult.MalformedData });
                        return;
                    }

                    bool success = true;
                    foreach (DictionaryEntry entry in itemObject) {
                        // The call comes before "&& success", so every entry is still credited
                        // after a failure. If the first of three items fails, the other two are
                        // still added and the result is InventoryError.
                        success = AddRewardToInventory((string)entry.Key, (int)entry.Value) && success;
                    }
                    if (success) {
                        App.Instance.EventManager.SendEvent(new GameClaimService() { Status = GameClaimService.ClaimResult.Success });
                    }
                    else {
                        App.Instance.EventManager.SendEvent(new GameClaimService() { Status = GameClaimService.ClaimResult.InventoryError });
                    }
                }
                else {
                    App.Instance.EventManager.SendEvent(new GameClaimService() { Status = GameClaimService.ClaimResult.MalformedData });
                }
            }
            else {
                // Any status other than 200 reports Failed without reading the body.
                App.Instance.EventManager.SendEvent(new GameClaimService() { Status = GameClaimService.ClaimResult.Failed });
            }
        }, headers);
    }

    private bool AddRewardToInventory(string key, int amount) {
        Bejeweled.Content.InventoryItem item = Bejeweled.Content.GenericContentMap<InventoryItems, Bejeweled.Content.InventoryItemList, Bejeweled.Content.InventoryItem>.FromKey(key);
        // A zero return from AddInventory counts as a failure for that item.
        return 0 != playerInventory.AddInventory(item, amount);
    }
}
