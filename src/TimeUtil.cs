/*
 * Converts between Unix-second timestamps and display strings. The "time ago" text and the
 * TimeSpan are measured against LoginService.Instance.serverTime rather than the device clock.
 */
using System;

public class TimeUtil {
    public TimeUtil() {
    }
    static public string GetTimeFromNowString(uint nTime) {
        string strTime=string.Empty;
        TimeSpan elapsed=new TimeSpan(0,0,LoginService.Instance.serverTime-(int)nTime);
        // Days and hours appear when positive, minutes only when there are no days, and seconds
        // only when there are neither days nor hours. For example, 3725 seconds gives 1 hour and 2
        // minutes, then the whole string is wrapped by the com@Before template.
        strTime+=elapsed.Days<=0 ? string.Empty:elapsed.Days+LM.getText("com@Day");
        strTime+=elapsed.Hours<=0 ? string.Empty:elapsed.Hours+LM.getText("com@Hour");
        strTime+=(elapsed.Days==0&&elapsed.Minutes>0) ? elapsed.Minutes+LM.getText("com@Minute"):string.Empty;
        strTime+=(elapsed.Days==0&&elapsed.Hours==0&&elapsed.Seconds>0) ? elapsed.Seconds+LM.getText("com@Second"):string.Empty;
        // Reached when nothing qualified, for example zero elapsed, or a negative span when nTime
        // is ahead of serverTime; "0" seconds is shown instead.
        if(string.IsNullOrEmpty(strTime)) {
            strTime="0"+LM.getText("com@Second");
        }
        return LM.getText("com@Before",strTime);
    }

    static public TimeSpan GetTimeFromNow(uint nTime) {
        return new TimeSpan(0,0,LoginService.Instance.serverTime-(int)nTime);
    }

    static public string GetTimeString() {
        return DateTime.UtcNow.ToString("yyy/MM/dd HH:mm");
    }

    static public uint GetTimeStamp() {
        // Whole seconds since 1970-01-01 UTC; Convert.ToUInt32 rounds the fractional part to the
        // nearest second.
        return Convert.ToUInt32((DateTime.UtcNow-new DateTime(1970,1,1,0,0,0,0)).TotalSeconds);
    }
    static public string GetTimeFromStamp(uint uDate,string strFormat="yyy/MM/dd HH:mm") {
        // Starts from 1970 in UTC and is moved into local time at the target date, so the result is local time.
        DateTime dt=new DateTime(1970,1,1,0,0,0,DateTimeKind.Utc);
        // Appending seven zeros multiplies the seconds by 10,000,000, turning them into
        // 100-nanosecond ticks; for example 60 becomes 600000000 ticks, which is 60 seconds.
        long lTick=long.Parse(uDate.ToString()+"0000000");
        TimeSpan ts=new TimeSpan(lTick);
        dt=dt.Add(ts).ToLocalTime();
        return dt.ToString(strFormat);
    }
}
