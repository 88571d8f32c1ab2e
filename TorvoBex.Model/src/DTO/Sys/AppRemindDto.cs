/*
 * Holds one reminder message for a receiving user: its content, due and send times, a class and a
 * parameter string, and an organisation code.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.Sys
{
    public class AppRemindDto
    {
        public long MsgId { get; set; }
        public int ReceiverUserId { get; set; }
        public string Content { get; set; }
        public DateTime DoDate { get; set; }
        public DateTime SendDate { get; set; }
        public string RemindClass { get; set; }
        public string RemindParam { get; set; }
        public string OrgCode { get; set; }
    }

}
