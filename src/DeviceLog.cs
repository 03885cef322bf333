/*
 * Writes DEBUG-level entries through LogHelper describing which equipment an operation targets and
 * what a parameter send returned. When the public-device flag is set, the device data comes from
 * the SelectedEquipmentManager singleton's selected list rather than from the argument. Both
 * device methods swallow every exception, so a logging failure never reaches the caller; the
 * result overloads have no such guard.
 */
using Common.Log;
using Newtonsoft.Json;
using ProtocalLibComomon;
using Singleton;
using SI.ControllerMode.Equipment;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeviceLogHelper
{
    public class DeviceLog
    {
        public static void LogDevices(bool isPublicDevice, List<AbstractEquipment> listEquipment)
        {
            try
            {
                LogHelper.WriteLog(new MsgInfo
                {
                    Caption = "是否全局设备：",
                    Content = $"isPublicDevice:{isPublicDevice}",
                    ErrLevel = ErrLevel.DEBUG,
                });
                // For public devices the listEquipment argument is ignored and the singleton's
                // selection is serialized instead; each item becomes an object holding IpAddress,
                // OutputId and Index, and a null item yields null fields through the ?. operator.
                if (isPublicDevice)
                {
                    LogHelper.WriteLog(new MsgInfo
                    {
                        Caption = "设备列表",
                        Content = "listEquipment:" + JsonConvert.SerializeObject(
                            NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentList.Select(r => new { IpAddress = r?.IpAddress, OutputId = r?.OutputId, Index = r?.Index })) + ",",
                        ErrLevel = ErrLevel.DEBUG,
                    });
                }
                else
                {
                    // A null listEquipment makes Select throw; the empty catch below absorbs it,
                    // so only the flag entry above gets written.
                    LogHelper.WriteLog(new MsgInfo
                    {
                        Caption = "设备列表",
                        Content = "listEquipment:" + JsonConvert.SerializeObject(
                            listEquipment.Select(r => new { IpAddress = r?.IpAddress, OutputId = r?.OutputId, Index = r?.Index })) + ",",
                        ErrLevel = ErrLevel.DEBUG,
                    });
                }

            }
            catch
            {

            }
        }

        public static void LogDevice(bool isPublicDevice, AbstractEquipment Equipment)
        {
            try
            {
                if (isPublicDevice)
                {
                    // Only the first selected device is logged, as OutputId-Index, so OutputId 2
                    // and Index 5 give "Equipment:2-5"; an empty selection writes nothing.
                    if (NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentList.Count > 0)
                    {
                        LogHelper.WriteLog(new MsgInfo
                        {
                            Caption = "设备列表",
                            Content = $"Equipment:{NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentList[0].OutputId}-{NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentList[0].Index}",
                            ErrLevel = ErrLevel.DEBUG,
                        });
                    }
                }
                else
                {
                    // A null Equipment writes nothing instead of throwing.
                    if (Equipment != null)
                    {
                        LogHelper.WriteLog(new MsgInfo
                        {
                            Caption = "设备列表",
                            Content = $"Equipment:{Equipment.OutputId}-{Equipment.Index}",
                            ErrLevel = ErrLevel.DEBUG,
                        });
                    }
                }

            }
            catch
            {

            }
        }

        public static void LogResult(PackageResult result)
        {
            // Interpolation uses the result's ToString, and a null result gives empty content.
            LogHelper.WriteLog(new MsgInfo
            {
                Caption = "参数下发结果",
                Content = $"{result}",
                ErrLevel = ErrLevel.DEBUG,
            });
        }

        /// <summary>
        /// Only State is logged; a null result throws here because nothing catches it.
        /// </summary>
        public static void LogResult(PackageReadResult result)
        {
            LogHelper.WriteLog(new MsgInfo
            {
                Caption = "参数下发结果",
                Content = $"{result.State}",
                ErrLevel = ErrLevel.DEBUG,
            });
        }

        /// <summary>
        /// Logs True or False under the same caption as the other result overloads.
        /// </summary>
        public static void LogResult(bool result)
        {
            LogHelper.WriteLog(new MsgInfo
            {
                Caption = "参数下发结果",
                Content = $"{result}",
                ErrLevel = ErrLevel.DEBUG,
            });
        }
    }
}
