using System;
using System.Linq;
using Xunit;

/// <summary> The shared data read through the kept cores: weather, spawn lists, ponds. </summary>
public class DataTests : GameTest
{
    [Fact]
    public void TemperatureAndWeatherFollowThePrefectureAndDate()
    {
        Launch();
        var weather = WeatherCore.Instance;
        Assert.Equal(12, weather.GetPrefectureAverageTemperature(WeatherCore.Prefecture.Hokkaido, 5));
        // January mean -4, hour 3 offset -4, day 5 one degree warmer.
        Assert.Equal(-7, weather.GetTemperatureList(WeatherCore.Prefecture.Hokkaido, new DateTime(2024, 1, 5))[3]);
        Assert.Equal(27, weather.GetTemperatureList(WeatherCore.Prefecture.Tokyo, new DateTime(2024, 8, 1))[18]);
        // Counter steps: Tokyo 1st 0h = 36 (Sun), Tokyo 6th 0h = 156 (Rain), Hokkaido 11th 0h = 264 (Storm).
        Assert.Equal(Weather.Sun, weather.GetWeatherList(WeatherCore.Prefecture.Tokyo, new DateTime(2024, 7, 1))[0]);
        Assert.Equal(Weather.Rain, weather.GetWeatherList(WeatherCore.Prefecture.Tokyo, new DateTime(2024, 7, 6))[0]);
        Assert.Equal(Weather.Storm, weather.GetTargetWeather(WeatherCore.Prefecture.Hokkaido, new DateTime(2024, 7, 11, 0, 0, 0)));
        // Rain on an odd day is heavy rain (Tokyo 5th 12h = 144), and at 3 degrees or less it is snow
        // (Hokkaido 6th 0h = 144: January -4, offset -4).
        Assert.Equal(Weather.HarvyRain, weather.GetWeatherList(WeatherCore.Prefecture.Tokyo, new DateTime(2024, 7, 5))[12]);
        Assert.Equal(Weather.Snow, weather.GetWeatherList(WeatherCore.Prefecture.Hokkaido, new DateTime(2024, 1, 6))[0]);
    }

    [Theory]
    [InlineData(WeatherCore.Prefecture.Tokyo, 20, Weather.Sun, "AL011", "AL007,NA003")]
    [InlineData(WeatherCore.Prefecture.Tokyo, 20, Weather.Rain, "AL007,AL011", "NA003")]
    [InlineData(WeatherCore.Prefecture.Tokyo, 10, Weather.Cloud, "AL007", "AL011")]
    [InlineData(WeatherCore.Prefecture.Hokkaido, 20, Weather.Sun, "NA001", "AL007,AL011")]
    public void SpawnListsDependOnPrefectureWeatherAndTemperature(WeatherCore.Prefecture _pref, double _temperature, Weather _weather, string _in, string _out)
    {
        Launch();
        var ids = CollectionCore.Instance.GetCreatureCollectionDataList(0f, 0f, _pref, _temperature, _weather).Select(c => c.collectionNumber).ToList();
        Assert.All(_in.Split(','), id => Assert.Contains(id, ids));
        Assert.All(_out.Split(','), id => Assert.DoesNotContain(id, ids));
    }

    [Fact]
    public void EveryPondsCreaturesExistAndItsRoundCanAlwaysFillAndFindItsBoss()
    {
        Launch();
        var ponds = PondCore.Instance.GetPondDataNumber().Select(n => PondCore.Instance.GetPondData("PondData" + n)).ToList();
        Assert.Equal(4, ponds.Count);
        foreach (var pond in ponds)
        {
            var ids = pond.m_FrickDataList.Concat(pond.m_BossDataList).Select(f => f.createCreatureId)
                          .Concat(pond.unlockData.Where(u => u.type == UnlockType.Creature).Select(u => u.id));
            Assert.All(ids, id => Assert.NotNull(CollectionCore.Instance.GetFishDataInfo(CollectionCore.Instance.GetCollectionData(id).collectionNumber)));
            foreach (Weather weather in Enum.GetValues(typeof(Weather)))
            {
                for (int t = -10; t <= 35; t += 5)
                {
                    var sizes = CollectionCore.Instance.GetCreatureCollectionDataList(pond.longitude, pond.latitude, pond.prefecture, t, weather).Select(c => c.collectionSize.x).ToList();
                    // The first creatures must include one under size 2; a boss round needs one of 2 or more.
                    Assert.Contains(sizes, x => x < 2);
                    Assert.True(pond.bossRound == 0 || sizes.Any(x => x >= 2), pond.name);
                }
            }
        }
    }
}
