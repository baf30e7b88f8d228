/*
 * Looks up a logistics track by one of three kinds of number and returns it only if its channel is
 * listed in a text file. The channel list is cached in static fields and reloaded whenever the
 * file's last-write time changes. GetTrack does not throw: it reports every failure, including
 * lookup and parsing errors, as a track whose msg holds the exception message.
 */
using System;
using System.Collections.Generic;
using VALRETEC.DAL;
using VALRETEC.Utilities;
using VALRETEC.Entity;
using System.Text.RegularExpressions;
using System.IO;

namespace VALRETEC.BLL
{
    public static class TrackBLL
    {
        private static readonly string _trackChannelsFile = MapHelper.GetFile("TrackChannels.txt");

        /// <summary>
        /// Starts at DateTime.MinValue, so the first check loads the file whenever it exists.
        /// </summary>
        private static DateTime _lastWriteTime;

        /// <summary>
        /// Holds the upper-cased channel names; it stays null until the file has been read once.
        /// </summary>
        private static SortedSet<string> _channels;

        /// <summary>
        /// 根据物流号、运单号或参考号获取轨迹
        /// </summary>
        /// <param name="numType">物流号、运单号或参考号</param>
        /// <param name="numValue">物流号、运单号或参考号的值</param>
        /// <param name="endTrackChannels">那些渠道可以查询EndTrack的信息</param>
        /// <returns></returns>
        public static LogisticsTrack GetTrack(
            QueryNumType numType,
            string numValue,
            string[] endTrackChannels)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(numValue))
                {
                    throw new ApiException("无效的单号");
                }
                LogisticsTrack track;
                //运单号
                string mailNo = null;
                //运单id
                string mailNoId = null;
                // A waybill number serves as both number and ID. A tracking number is first
                // resolved to the invoice ID, which is used for both. A reference number keeps its
                // own text as mailNo and resolves its ID through the digits GetRefID extracts.
                switch (numType)
                {
                    case QueryNumType.运单号:
                        mailNo = mailNoId = numValue;
                        break;
                    case QueryNumType.物流单号:
                        mailNo = mailNoId = InvoiceDAL.GetInvoiceID(numValue);
                        break;
                    case QueryNumType.自定义单号:
                        mailNo = numValue;
                        mailNoId = InvoiceDAL.GetInvoiceID(GetRefID(mailNo));
                        break;
                    default:
                        throw new ApiException("无效的单号类型");
                }
                track = SuDiRecordDAL.QueryTrack(mailNo, mailNoId, endTrackChannels);
                if (track != null)
                {
                    if (!CheckChannel(track.oriChannel))
                    {
                        throw new ApiException("渠道（" + track.oriChannel + "）不支持物流轨迹查询，请检查“TrackChannels.txt”配置文件");
                    }
                    return track;
                }
                throw new ApiException("未找到任何记录");
            }
            catch (Exception e)
            {
                // Every exception, including ApiException and any parse or overflow error, becomes
                // a track that carries only msg.
                return new LogisticsTrack { msg = e.Message };
            }
        }

        private static int GetRefID(string refNum)
        {
            // The match is not anchored. "VALRETECAB0000012345YQ" gives 12345. Ten digits above
            // 2147483647 make int.Parse throw OverflowException.
            var match = Regex.Match(refNum, @"VALRETEC[A-Z]{2}(\d{10})YQ");
            if (match.Success)
            {
                return int.Parse(match.Groups[1].Value);
            }
            throw new ApiException("未找到任何记录");
        }

        private static bool CheckChannel(string channel)
        {
            // If the file is missing, the last loaded list stays in use; if it was never loaded,
            // every channel is refused.
            if (File.Exists(_trackChannelsFile))
            {
                var channelsFileLastWriteTime = File.GetLastWriteTime(_trackChannelsFile);
                if (_lastWriteTime != channelsFileLastWriteTime)
                {
                    var list = new List<string>();
                    foreach (var line in File.ReadAllLines(_trackChannelsFile))
                    {
                        if (!string.IsNullOrWhiteSpace(line))
                        {
                            list.Add(line.Trim().ToUpper());
                        }
                    }
                    _channels = new SortedSet<string>(list);
                    _lastWriteTime = channelsFileLastWriteTime;
                }
            }
            // Matching ignores case and the surrounding whitespace of the file's lines; a null
            // channel is compared as an empty string.
            return _channels != null && _channels.Contains((channel ?? "").ToUpper());
        }
    }
}
