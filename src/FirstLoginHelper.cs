/*
 * Keeps a single static IdentityHelper reference named helper, nothing else.
 */
using UnityEngine;
using Newtonsoft.Json;
using BestHTTP;
using ProtoBuf;
using VALRARIX;

public class FirstLoginHelper : Singleton<FirstLoginHelper>
{
    public static IdentityHelper helper;

}
