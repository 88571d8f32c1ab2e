/*
 * Reports a lock attempt: whether it succeeded, whether forcing is allowed, and a message.
 */
namespace TorvoBex.DTO.Sys
{
    public class LockDto
    {
        public bool IsLockSuccess { get; set; }
        public bool IsAllowCompulsory { get; set; }
        public string Message { get; set; }
    }
}
