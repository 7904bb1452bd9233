/*
 * Checks that MTXmlSerializer carries an MTTask through a string round trip with its nested scale
 * and connection parameters intact. It also checks that an MTTaskResult can be read from
 * hand-written service XML whose enum fields arrive as element text.
 */
using PRIRONOR.Common.Data;
using PRIRONOR.Common.Serialization.XmlSerialize;
using Xunit;

namespace Tests
{
    public class SerializationTests
    {
        [Fact]
        public void TaskWithScalesSurvivesARoundTrip()
        {
            // The first setting carries only Scales and the second only a Value, so both shapes
            // must survive in order; the asserts read them as Settings[0] and Settings[1].
            MTTask task = new MTTask
            {
                TaskID = "T1",
                TaskType = 99,
                Settings = new[]
                {
                    new Setting { Name = "MTScaleKey.ScaleSettings.Update", Scales = new[]
                    {
                        new Scale { DeviceID = "D1", ScaleNo = 5, ScaleType = "Counter Scale", ConnectType = "Internet", DecimalDigits = 3,
                            ConnectParams = new ScaleConnectParams { InternetParams = new ScaleConnectParamsInternetParams { Address = "h", Port = 8001 } } }
                    } },
                    new Setting { Name = "A.B", Value = "v" }
                }
            };

            MTTask back = MTXmlSerializer.DeserializeFromString<MTTask>(MTXmlSerializer.SerializeToString(task));

            Assert.Equal("T1", back.TaskID);
            Assert.Equal(99, back.TaskType);
            Scale scale = back.Settings[0].Scales[0];
            Assert.Equal("D1", scale.DeviceID);
            Assert.Equal(5, scale.ScaleNo);
            Assert.Equal(3, scale.DecimalDigits);
            // Port sits three objects deep, so this shows the whole ScaleConnectParams chain came
            // back and not just the top-level fields.
            Assert.Equal(8001, scale.ConnectParams.InternetParams.Port);
            Assert.Equal("v", back.Settings[1].Value);
        }

        [Fact]
        public void ResultIsReadFromTheServiceXml()
        {
            // The status and return code are given as member names, which must map onto
            // TaskStatusEnmus.Complete and ReturnCodeEnums.NeedRestart; SettingResults is a
            // wrapped list of SettingResult elements.
            MTTaskResult result = MTXmlSerializer.DeserializeFromString<MTTaskResult>(
                "<?xml version=\"1.0\"?><MTTaskResult><TaskStatus>Complete</TaskStatus><ReturnCode>NeedRestart</ReturnCode>" +
                "<SettingResults><SettingResult><Name>X.Y</Name><Value>1</Value></SettingResult></SettingResults></MTTaskResult>");

            Assert.Equal(TaskStatusEnmus.Complete, result.TaskStatus);
            Assert.Equal(ReturnCodeEnums.NeedRestart, result.ReturnCode);
            Assert.Equal("X.Y", result.SettingResults[0].Name);
        }
    }
}
