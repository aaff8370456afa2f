using System;
using System.Collections.Generic;

using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    /// <summary>
    /// Contains the constants used by the Varioskan Flash module.
    /// </summary>
    public static class CommonConst
    {
        #region General Settings

        /// <summary>
        /// Default temperature monitoring temperature value.
        /// </summary>
        public const int DEFAULT_MONITORING_TEMPERATURE_CENTICELSIUS = 200;

        /// <summary>
        /// Minimum temperature monitoring temperature value.
        /// </summary>
        public const int MINIMUM_MONITORING_TEMPERATURE_CENTICELSIUS = 100;

        /// <summary>
        /// Maximum temperature monitoring temperature value.
        /// </summary>
        public const int MAXIMUM_MONITORING_TEMPERATURE_CENTICELSIUS = 450;

        /// <summary>
        /// Maximum valid value of scaling factor.
        /// </summary>
        public const float MAXIMUM_SCALING_FACTOR = 1e20f;

        /// <summary>
        /// Minimum valid value of scaling factor.
        /// </summary>
        public const float MINIMUM_SCALING_FACTOR = 1e-20f;

        /// <summary>
        /// Default measurement order.
        /// </summary>
        public const MovementType DEFAULT_MEASUREMENT_ORDER = MovementType.ROWS_LEFT_TO_RIGHT;

        /// <summary>
        /// Minimum sampling time in milliseconds.
        /// </summary>
        public const double MINIMUM_SAMPLING_TIME_MILLISECONDS = 10d;

        /// <summary>
        /// Maximum sampling time in milliseconds.
        /// </summary>
        public const int MAXIMUM_SAMPLING_TIME_MILLISECONDS = 1000;

        /// <summary>
        /// Maximum sampling time of luminometric and TRF reading in milliseconds.
        /// </summary>
        public const int MAXIMUM_SAMPLING_TIME_LUMINO_TRF_MILLISECONDS = 10000;

        /// <summary>
        /// Minimum well interval in milliseconds.
        /// </summary>
        public const int MINIMUM_WELL_INTERVAL_MILLISECONDS = 10;

        /// <summary>
        /// Maximum well interval in milliseconds.
        /// </summary>
        public const int MAXIMUM_WELL_INTERVAL_MILLISECONDS = 60000;

        /// <summary>
        /// Default well interval in milliseconds.
        /// </summary>
        public const int DEFAULT_WELL_INTERVAL_MILLISECONDS = 10;

        /// <summary>
        /// Step value of well interval in milliseconds.
        /// </summary>
        public const int WELL_INTERVAL_STEP_MILLISECONDS = 10;

        #endregion

        #region Time Restrictions

        /// <summary>
        /// Maximum duration of a measurement function, reading step or a kinetic loop.
        /// </summary>
        public static readonly TimeSpan GENERAL_STEP_MAXIMUM_DURATION = new TimeSpan(23, 59, 59);

        /// <summary>
        /// Default duration of a measurement function, reading step or a kinetic loop.
        /// </summary>
        /// <remarks>
        /// Note that either a duration or count may be used and if duration has no default it is count that will be default.
        /// </remarks>
        public static readonly TimeSpan? GENERAL_STEP_DEFAULT_DURATION = null;

        #region Photometric - Multiple Wavelength

        /// <summary>
        /// Minimum sampling time of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_SAMPLING_TIME_MIN = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Maximum sampling time of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_SAMPLING_TIME_MAX = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Default sampling time of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_SAMPLING_TIME_DEFAULT = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Step value of sampling time of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_SAMPLING_TIME_STEP = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Minimum lag time of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_LAG_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum lag time of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_LAG_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default lag time of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_LAG_TIME_DEFAULT = PHOTOMETRIC_MULTIWL_LAG_TIME_MIN;

        /// <summary>
        /// Step value of lag time of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_LAG_TIME_STEP = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Minimum duration of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default duration of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_DURATION_DEFAULT = PHOTOMETRIC_MULTIWL_DURATION_MIN;

        /// <summary>
        /// Step value of duration of photometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_MULTIWL_DURATION_STEP = TimeSpan.FromSeconds(1);

        #endregion

        #region Photometric - Absorbance Spectrum

        /// <summary>
        /// Minimum sampling time of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_SAMPLING_TIME_MIN = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Maximum sampling time of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_SAMPLING_TIME_MAX = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Default sampling time of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_SAMPLING_TIME_DEFAULT = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Step value of sampling time of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_SAMPLING_TIME_STEP = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Minimum lag time of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_LAG_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum lag time of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_LAG_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default lag time of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_LAG_TIME_DEFAULT = PHOTOMETRIC_SPECTRUM_LAG_TIME_MIN;

        /// <summary>
        /// Step value of lag time of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_LAG_TIME_STEP = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Minimum duration of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default duration of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_DURATION_DEFAULT = PHOTOMETRIC_SPECTRUM_DURATION_MIN;

        /// <summary>
        /// Step value of duration of photometric absorbance spectrum reading step.
        /// </summary>
        public static readonly TimeSpan PHOTOMETRIC_SPECTRUM_DURATION_STEP = TimeSpan.FromSeconds(1);

        #endregion

        #region Fluorometric - Multiple Wavelength

            #region Above plate

        /// <summary>
        /// Minimum sampling time of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_SAMPLING_TIME_MIN = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Maximum sampling time of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_SAMPLING_TIME_MAX = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Default sampling time of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_SAMPLING_TIME_DEFAULT = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Step value of sampling time of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_SAMPLING_TIME_STEP = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Minimum lag time of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_LAG_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum lag time of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_LAG_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default lag time of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_LAG_TIME_DEFAULT = FLUOROMETRIC_MULTIWL_ABOVE_PLATE_LAG_TIME_MIN;

        /// <summary>
        /// Step value of lag time of fluorometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_LAG_TIME_STEP = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Minimum duration of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default duration of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_DURATION_DEFAULT = FLUOROMETRIC_MULTIWL_ABOVE_PLATE_DURATION_MIN;

        /// <summary>
        /// Step value of duration of fluorometric above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_ABOVE_PLATE_DURATION_STEP = TimeSpan.FromSeconds(1);

            #endregion

            #region Below plate

        /// <summary>
        /// Minimum sampling time of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_SAMPLING_TIME_MIN = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Maximum sampling time of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_SAMPLING_TIME_MAX = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Default sampling time of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_SAMPLING_TIME_DEFAULT = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Step value of sampling time of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_SAMPLING_TIME_STEP = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Minimum lag time of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_LAG_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum lag time of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_LAG_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default lag time of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_LAG_TIME_DEFAULT = FLUOROMETRIC_MULTIWL_BELOW_PLATE_LAG_TIME_MIN;

        /// <summary>
        /// Step value of lag time of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_LAG_TIME_STEP = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Minimum duration of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default duration of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_DURATION_DEFAULT = FLUOROMETRIC_MULTIWL_BELOW_PLATE_DURATION_MIN;

        /// <summary>
        /// Step value of duration of fluorometric below plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_BELOW_PLATE_DURATION_STEP = TimeSpan.FromSeconds(1);

            #endregion

        /// <summary>
        /// Default sampling time of fluorometric multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_MULTIWL_SAMPLING_TIME_DEFAULT = FLUOROMETRIC_MULTIWL_ABOVE_PLATE_SAMPLING_TIME_DEFAULT;

        #endregion

        #region Fluorometric - Emission Spectrum

        /// <summary>
        /// Minimum sampling time of fluorometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_SAMPLING_TIME_MIN = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Maximum sampling time of fluorometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_SAMPLING_TIME_MAX = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Default sampling time of fluorometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_SAMPLING_TIME_DEFAULT = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Step value of sampling time of fluorometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_SAMPLING_TIME_STEP = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Minimum lag time of fluorometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_LAG_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum lag time of fluorometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_LAG_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default lag time of fluorometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_LAG_TIME_DEFAULT = FLUOROMETRIC_SPECTRUM_LAG_TIME_MIN;

        /// <summary>
        /// Step value of lag time of fluorometric spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_LAG_TIME_STEP = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Minimum duration of fluorometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration of fluorometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default duration of fluorometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_DURATION_DEFAULT = FLUOROMETRIC_SPECTRUM_DURATION_MIN;

        /// <summary>
        /// Step value of duration of fluorometric spectrum reading step.
        /// </summary>
        public static readonly TimeSpan FLUOROMETRIC_SPECTRUM_DURATION_STEP = TimeSpan.FromSeconds(1);

        #endregion

        #region Time-Resolved Fluorometric - Multiple Wavelength

            #region Above plate

        /// <summary>
        /// Minimum sampling time of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_SAMPLING_TIME_MIN = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Maximum sampling time of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_SAMPLING_TIME_MAX = TimeSpan.FromMilliseconds(10000);

        /// <summary>
        /// Default sampling time of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_SAMPLING_TIME_DEFAULT = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Step value of sampling time of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_SAMPLING_TIME_STEP = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Minimum lag time of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_LAG_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum lag time of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_LAG_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default lag time of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_LAG_TIME_DEFAULT = TRF_MULTIWL_LAG_TIME_MIN;

        /// <summary>
        /// Step value of lag time of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_LAG_TIME_STEP = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Minimum duration of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default duration of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_DURATION_DEFAULT = TRF_MULTIWL_DURATION_MIN;

        /// <summary>
        /// Step value of duration of TRF above plate multi-wavelength reading step.
        /// </summary>
        public static readonly TimeSpan TRF_MULTIWL_DURATION_STEP = TimeSpan.FromSeconds(1);

            #endregion

        #endregion

        #region Time-Resolved Fluorometric - Emission Spectrum

        /// <summary>
        /// Minimum sampling time of TRF emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_SAMPLING_TIME_MIN = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Maximum sampling time of TRF emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_SAMPLING_TIME_MAX = TimeSpan.FromMilliseconds(10000);

        /// <summary>
        /// Default sampling time of TRF emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_SAMPLING_TIME_DEFAULT = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Step value of sampling time of TRF emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_SAMPLING_TIME_STEP = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Minimum lag time of TRF emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_LAG_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum lag time of TRF emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_LAG_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default lag time of TRF emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_LAG_TIME_DEFAULT = TRF_SPECTRUM_LAG_TIME_MIN;

        /// <summary>
        /// Step value of lag time of TRF spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_LAG_TIME_STEP = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Minimum duration of TRF emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration of TRF emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default duration of TRF emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_DURATION_DEFAULT = TRF_SPECTRUM_DURATION_MIN;

        /// <summary>
        /// Step value of duration of TRF spectrum reading step.
        /// </summary>
        public static readonly TimeSpan TRF_SPECTRUM_DURATION_STEP = TimeSpan.FromSeconds(1);

        #endregion

        #region Luminometric - Emission (Normal Mode)

        /// <summary>
        /// Minimum sampling time of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_SAMPLING_TIME_MIN = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Maximum sampling time of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_SAMPLING_TIME_MAX = TimeSpan.FromMilliseconds(10000);

        /// <summary>
        /// Default sampling time of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_SAMPLING_TIME_DEFAULT = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Step value of sampling time of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_SAMPLING_TIME_STEP = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Minimum lag time of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_LAG_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum lag time of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_LAG_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default lag time of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_LAG_TIME_DEFAULT = LUMINOMETRIC_NORMAL_LAG_TIME_MIN;

        /// <summary>
        /// Step value of lag time of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_LAG_TIME_STEP = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Minimum duration of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default duration of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_DURATION_DEFAULT = LUMINOMETRIC_NORMAL_DURATION_MIN;

        /// <summary>
        /// Step value of duration of luminometric emission (normal mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_NORMAL_DURATION_STEP = TimeSpan.FromSeconds(1);

        #endregion

        #region Luminometric - Emission (Filter Mode)

        /// <summary>
        /// Minimum sampling time of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_SAMPLING_TIME_MIN = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Maximum sampling time of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_SAMPLING_TIME_MAX = TimeSpan.FromMilliseconds(10000);

        /// <summary>
        /// Default sampling time of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_SAMPLING_TIME_DEFAULT = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Step value of sampling time of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_SAMPLING_TIME_STEP = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Minimum lag time of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_LAG_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum lag time of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_LAG_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default lag time of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_LAG_TIME_DEFAULT = LUMINOMETRIC_FILTER_LAG_TIME_MIN;

        /// <summary>
        /// Step value of lag time of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_LAG_TIME_STEP = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Minimum duration of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default duration of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_DURATION_DEFAULT = LUMINOMETRIC_FILTER_DURATION_MIN;

        /// <summary>
        /// Step value of duration of luminometric emission (filter mode) reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_FILTER_DURATION_STEP = TimeSpan.FromSeconds(1);

        #endregion

        #region Luminometric - Emission Spectrum

        /// <summary>
        /// Minimum sampling time of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_SAMPLING_TIME_MIN = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Maximum sampling time of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_SAMPLING_TIME_MAX = TimeSpan.FromMilliseconds(10000);

        /// <summary>
        /// Default sampling time of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_SAMPLING_TIME_DEFAULT = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Step value of sampling time of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_SAMPLING_TIME_STEP = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Minimum lag time of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_LAG_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum lag time of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_LAG_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default lag time of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_LAG_TIME_DEFAULT = LUMINOMETRIC_SPECTRUM_LAG_TIME_MIN;

        /// <summary>
        /// Step value of lag time of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_LAG_TIME_STEP = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Minimum duration of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default duration of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_DURATION_DEFAULT = LUMINOMETRIC_SPECTRUM_DURATION_MIN;

        /// <summary>
        /// Step value of duration of luminometric emission spectrum reading step.
        /// </summary>
        public static readonly TimeSpan LUMINOMETRIC_SPECTRUM_DURATION_STEP = TimeSpan.FromSeconds(1);

        #endregion

        #region Kinetic loop

        /// <summary>
        /// Default interval between kinetic loop counts.
        /// </summary>
        public static readonly TimeSpan DEFAULT_KINETIC_INTERVAL = TimeSpan.Zero;

        /// <summary>
        /// Maximum duration to kinetic loops.
        /// </summary>
        public static readonly TimeSpan MAXIMUM_KINETIC_LOOP_DURATION = TimeSpan.FromDays(7);

        #endregion

        #region Shake

        /// <summary>
        /// Maximum shake duration value.
        /// </summary>
        public static readonly TimeSpan SHAKE_DURATION_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Minimum shake duration value.
        /// </summary>
        public static readonly TimeSpan SHAKE_DURATION_MIN = TimeSpan.Zero;

        /// <summary>
        /// Step of shake duration value.
        /// </summary>
        public static readonly TimeSpan SHAKE_DURATION_STEP_MS = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Default shake duration value.
        /// </summary>
        public static readonly TimeSpan SHAKE_DURATION_DEFAULT = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Maximum shake on time value.
        /// </summary>
        public static readonly TimeSpan SHAKE_ON_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Minimum shake on time value.
        /// </summary>
        public static readonly TimeSpan SHAKE_ON_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Step of shake on time value.
        /// </summary>
        public static readonly TimeSpan SHAKE_ON_TIME_STEP_MS = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Default shake on time value.
        /// </summary>
        public static readonly TimeSpan SHAKE_ON_TIME_DEFAULT = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Maximum shake off time value.
        /// </summary>
        public static readonly TimeSpan SHAKE_OFF_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Minimum shake off time value.
        /// </summary>
        public static readonly TimeSpan SHAKE_OFF_TIME_MIN = TimeSpan.Zero;

        /// <summary>
        /// Step of shake off time value.
        /// </summary>
        public static readonly TimeSpan SHAKE_OFF_TIME_STEP_MS = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Default shake off time value.
        /// </summary>
        public static readonly TimeSpan SHAKE_OFF_TIME_DEFAULT = TimeSpan.FromSeconds(5);

        /// <summary>
        /// UI values for the allowed shake frequencies.
        /// </summary>
        public static readonly int[] AllowedShakeFrequenciesRPM_UI = new int[] 
        { 
            60,
            120,
            180,
            240,
            300,
            360,
            420,
            480,
            540,
            600,
            660,
            720,
            780,
            840,
            900,
            960,
            1020,
            1080,
            1140,
            1200
        };

        /// <summary>
        /// For the shake motor frequency, key is the motor frequency value,
        /// and the value is the maximum allowed amplitude value.
        /// </summary>
        public static readonly Dictionary<UInt16, UInt16> MaximumShakeAmplitudesMm = new Dictionary<UInt16, UInt16>
        {
            {1200,1},
            {1140,1},
            {1080,1},
            {1020,1},
            {960,1},
            {900,1},
            {840,2},
            {780,2},
            {720,2},
            {660,3},
            {600,3},
            {540,4},
            {480,6},
            {420,8},
            {360,11},
            {300,15},
            {240,24},
            {180,44},
            {120,50},
            {60,50}
        };

        /// <summary>
        /// For a 48-well plate constructs, key is the frequency, value is a tuple of amplitudes.
        /// </summary>
        /// <remarks>
        /// Note, in 96-well plates, not all amplitudes are available, hence the usage of <see cref="Tuple"/> and <see cref="Nullable"/> types instead of UInt16.
        /// </remarks>
        public static readonly Dictionary<int, Tuple<int?, int?, int?>> FrequencyRPM_AmplitudesMm_48_WellsOrMore_Plate = new Dictionary<int, Tuple<int?, int?, int?>>
        {
            //Frequency: Amplitude 1, Amplitude 2, Amplitude 3
            {1200,new Tuple<int?,int?,int?>(1,null,null)},
            {1140,new Tuple<int?,int?,int?>(1,null,null)},
            {1080,new Tuple<int?,int?,int?>(1,null,null)},
            {1020,new Tuple<int?,int?,int?>(1,null,null)},
            {960,new Tuple<int?,int?,int?>(1,null,null)},
            {900,new Tuple<int?,int?,int?>(1,null,null)},
            {840,new Tuple<int?,int?,int?>(2,1,null)},
            {780,new Tuple<int?,int?,int?>(2,1,null)},
            {720,new Tuple<int?,int?,int?>(2,1,null)},
            {660,new Tuple<int?,int?,int?>(3,2,1)},
            {600,new Tuple<int?,int?,int?>(3,2,1)},
            {540,new Tuple<int?,int?,int?>(4,2,1)},
            {480,new Tuple<int?,int?,int?>(6,3,1)},
            {420,new Tuple<int?,int?,int?>(8,4,2)},
            {360,new Tuple<int?,int?,int?>(11,6,3)},
            {300,new Tuple<int?,int?,int?>(15,8,4)},
            {240,new Tuple<int?,int?,int?>(24,13,6)},
            {180,new Tuple<int?,int?,int?>(44,22,11)},
            {120,new Tuple<int?,int?,int?>(50,25,13)},
            {60,new Tuple<int?,int?,int?>(50,27,17)}
        };

        /// <summary>
        /// For a 24-well plate constructs, key is the frequency, value is a tuple of amplitudes.
        /// </summary>
        /// <remarks>
        /// Note, in 96-well plates, not all amplitudes are available, hence the usage of <see cref="Tuple"/> and <see cref="Nullable"/> types instead of UInt16.
        /// </remarks>
        public static readonly Dictionary<int, Tuple<int?, int?, int?>> FrequencyRPM_AmplitudesMm_24_Well_Plate = new Dictionary<int, Tuple<int?, int?, int?>>
        {
            //Frequency: Amplitude 1, Amplitude 2, Amplitude 3
            {1200,new Tuple<int?,int?,int?>(null,null,null)},
            {1140,new Tuple<int?,int?,int?>(null,null,null)},
            {1080,new Tuple<int?,int?,int?>(null,null,null)},
            {1020,new Tuple<int?,int?,int?>(null,null,null)},
            {960,new Tuple<int?,int?,int?>(null,null,null)},
            {900,new Tuple<int?,int?,int?>(null,null,null)},
            {840,new Tuple<int?,int?,int?>(null,null,null)},
            {780,new Tuple<int?,int?,int?>(null,null,null)},
            {720,new Tuple<int?,int?,int?>(null,null,null)},
            {660,new Tuple<int?,int?,int?>(null,null,null)},
            {600,new Tuple<int?,int?,int?>(2,null,null)},
            {540,new Tuple<int?,int?,int?>(2,null,null)},
            {480,new Tuple<int?,int?,int?>(3,1,null)},
            {420,new Tuple<int?,int?,int?>(5,2,1)},
            {360,new Tuple<int?,int?,int?>(7,3,1)},
            {300,new Tuple<int?,int?,int?>(10,5,2)},
            {240,new Tuple<int?,int?,int?>(15,8,4)},
            {180,new Tuple<int?,int?,int?>(36,18,9)},
            {120,new Tuple<int?,int?,int?>(50,25,13)},
            {60,new Tuple<int?,int?,int?>(50,27,17)}
        };

        /// <summary>
        /// For a 12-well plate constructs, key is the frequency, value is a tuple of amplitudes.
        /// </summary>
        /// <remarks>
        /// Note, in 96-well plates, not all amplitudes are available, hence the usage of <see cref="Tuple"/> and <see cref="Nullable"/> types instead of UInt16.
        /// </remarks>
        public static readonly Dictionary<int, Tuple<int?, int?, int?>> FrequencyRPM_AmplitudesMm_12_Well_Plate = new Dictionary<int, Tuple<int?, int?, int?>>
        {
            //Frequency: Amplitude 1, Amplitude 2, Amplitude 3
            {1200,new Tuple<int?,int?,int?>(null,null,null)},
            {1140,new Tuple<int?,int?,int?>(null,null,null)},
            {1080,new Tuple<int?,int?,int?>(null,null,null)},
            {1020,new Tuple<int?,int?,int?>(null,null,null)},
            {960,new Tuple<int?,int?,int?>(null,null,null)},
            {900,new Tuple<int?,int?,int?>(null,null,null)},
            {840,new Tuple<int?,int?,int?>(null,null,null)},
            {780,new Tuple<int?,int?,int?>(null,null,null)},
            {720,new Tuple<int?,int?,int?>(null,null,null)},
            {660,new Tuple<int?,int?,int?>(null,null,null)},
            {600,new Tuple<int?,int?,int?>(1,null,null)},
            {540,new Tuple<int?,int?,int?>(1,null,null)},
            {480,new Tuple<int?,int?,int?>(1,null,null)},
            {420,new Tuple<int?,int?,int?>(1,null,null)},
            {360,new Tuple<int?,int?,int?>(2,1,null)},
            {300,new Tuple<int?,int?,int?>(6,3,1)},
            {240,new Tuple<int?,int?,int?>(10,5,2)},
            {180,new Tuple<int?,int?,int?>(19,10,5)},
            {120,new Tuple<int?,int?,int?>(50,25,13)},
            {60,new Tuple<int?,int?,int?>(50,27,17)}
        };

        /// <summary>
        /// For a 6-well plate constructs, key is the frequency, value is a tuple of amplitudes.
        /// </summary>
        /// <remarks>
        /// Note, in 96-well plates, not all amplitudes are available, hence the usage of <see cref="Tuple"/> and <see cref="Nullable"/> types instead of UInt16.
        /// </remarks>
        public static readonly Dictionary<int, Tuple<int?, int?, int?>> FrequencyRPM_AmplitudesMm_6_Well_Plate = new Dictionary<int, Tuple<int?, int?, int?>>
        {
            //Frequency: Amplitude 1, Amplitude 2, Amplitude 3
            {1200,new Tuple<int?,int?,int?>(null,null,null)},
            {1140,new Tuple<int?,int?,int?>(null,null,null)},
            {1080,new Tuple<int?,int?,int?>(null,null,null)},
            {1020,new Tuple<int?,int?,int?>(null,null,null)},
            {960,new Tuple<int?,int?,int?>(null,null,null)},
            {900,new Tuple<int?,int?,int?>(null,null,null)},
            {840,new Tuple<int?,int?,int?>(null,null,null)},
            {780,new Tuple<int?,int?,int?>(null,null,null)},
            {720,new Tuple<int?,int?,int?>(null,null,null)},
            {660,new Tuple<int?,int?,int?>(null,null,null)},
            {600,new Tuple<int?,int?,int?>(2,null,null)},
            {540,new Tuple<int?,int?,int?>(2,null,null)},
            {480,new Tuple<int?,int?,int?>(2,null,null)},
            {420,new Tuple<int?,int?,int?>(2,1,null)},
            {360,new Tuple<int?,int?,int?>(2,1,null)},
            {300,new Tuple<int?,int?,int?>(2,1,null)},
            {240,new Tuple<int?,int?,int?>(3,2,1)},
            {180,new Tuple<int?,int?,int?>(6,3,1)},
            {120,new Tuple<int?,int?,int?>(13,6,3)},
            {60,new Tuple<int?,int?,int?>(34,18,9)}
        };

        #endregion

        #endregion

        #region Wavelength Related

            #region Photometric

        /// <summary>
        /// Photometric multi-wavelength excitation default value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int PHOTOMETRIC_MULTIWL_EXCITATION_DEFAULT_NM_UI = 260;

        /// <summary>
        /// Photometric multi-wavelength minimum excitation in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int PHOTOMETRIC_MULTIWL_EXCITATION_MIN_NM_UI = 200;

        /// <summary>
        /// Photometric multi-wavelength maximum excitation in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int PHOTOMETRIC_MULTIWL_EXCITATION_MAX_NM_UI = 1000;

        /// <summary>
        /// Photometric multi-wavelength maximum amount of wavelengths allowed in step.
        /// </summary>
        public const int PHOTOMETRIC_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS = 5;
        /// <summary>
        /// Photometric multi-wavelength path length correction default value
        /// </summary>
        public const bool PHOTOMETRIC_MULTIWL_PATHLENGTH_CORRECTION_DEFAULT_ON = false;

        /// <summary>
        /// Photometric absorbance spectrum excitation start wavelength minimum value in nanometers. 
        /// </summary>
        public const int PHOTOMETRIC_SPECTRUM_EXCITATION_START_MIN_NM = 200;
        /// <summary>
        /// Photometric absorbance spectrum excitation start wavelength maximum value in nanometers. 
        /// </summary>
        public const int PHOTOMETRIC_SPECTRUM_EXCITATION_START_MAX_NM = 999;
        /// <summary>
        /// Photometric absorbance spectrum excitation start wavelength default value in nanometers. 
        /// </summary>
        public const int PHOTOMETRIC_SPECTRUM_EXCITATION_START_DEFAULT_NM = 300;

        /// <summary>
        /// Photometric absorbance spectrum excitation end wavelength minimum value in nanometers. 
        /// </summary>
        public const int PHOTOMETRIC_SPECTRUM_EXCITATION_END_MIN_NM = 201;
        /// <summary>
        /// Photometric absorbance spectrum excitation end wavelength maximum value in nanometers. 
        /// </summary>
        public const int PHOTOMETRIC_SPECTRUM_EXCITATION_END_MAX_NM = 1000;
        /// <summary>
        /// Photometric absorbance spectrum excitation end wavelength default value in nanometers. 
        /// </summary>
        public const int PHOTOMETRIC_SPECTRUM_EXCITATION_END_DEFAULT_NM = 800;

        /// <summary>
        /// Photometric absorbance spectrum excitation step minimum value in nanometers. 
        /// </summary>
        public const int PHOTOMETRIC_SPECTRUM_EXCITATION_STEP_MIN_NM = 1;
        /// <summary>
        /// Photometric absorbance spectrum excitation step maximum value in nanometers. 
        /// </summary>
        public const int PHOTOMETRIC_SPECTRUM_EXCITATION_STEP_MAX_NM = 100;
        /// <summary>
        /// Photometric absorbance spectrum excitation step default value in nanometers. 
        /// </summary>
        public const int PHOTOMETRIC_SPECTRUM_EXCITATION_STEP_DEFAULT_NM = 1;

        /// <summary>
        /// Photometric absorbance spectrum pathlength correction default value
        /// </summary>
        public const bool PHOTOMETRIC_SPECTRUM_PATHLENGTH_CORRECTION_DEFAULT_ON = false;

            #endregion

            #region Fluorometric

                #region Multiple wavelength

                    #region Above plate

        /// <summary>
        /// Fluorometric above plate multi-wavelength excitation minimum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EXCITATION_MIN_NM_UI = 200;

        /// <summary>
        /// Fluorometric above plate multi-wavelength excitation maximum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EXCITATION_MAX_NM_UI = 1000;

        /// <summary>
        /// Fluorometric above plate multi-wavelength excitation default value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EXCITATION_DEFAULT_NM_UI = 485;

        /// <summary>
        /// Fluorometric above plate multi-wavelength excitation step in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EXCITATION_STEP_NM_UI = 1;

        /// <summary>
        /// Fluorometric above plate multi-wavelength emission minimum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EMISSION_MIN_NM_UI = 270;

        /// <summary>
        /// Fluorometric above plate multi-wavelength emission maximum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EMISSION_MAX_NM_UI = 840;

        /// <summary>
        /// Fluorometric above plate multi-wavelength emission default value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EMISSION_DEFAULT_NM_UI = 520;

        /// <summary>
        /// Fluorometric above plate multi-wavelength emission step in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EMISSION_STEP_NM_UI = 1;

        /// <summary>
        /// Maximum amount of wavelengths allowed in fluorometric multi-wavelength step.
        /// </summary>
        public const int FLUOROMETRIC_MULTIWL_ABOVE_PLATE_MAX_NUMBER_OF_WAVELENGTHS = 5;

        /// <summary>
        /// The default value for configuring the allowed <see cref="BandwidthSelection"/>s.
        /// </summary>
        public const BandwidthSelection FLUOROMETRIC_MULTIWL_ABOVE_PLATE_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.NARROW;
                    #endregion

                    #region Below plate

        /// <summary>
        /// Fluorometric below plate multi-wavelength excitation minimum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_BELOW_PLATE_EXCITATION_MIN_NM_UI = 230;

        /// <summary>
        /// Fluorometric below plate multi-wavelength excitation maximum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_BELOW_PLATE_EXCITATION_MAX_NM_UI = 840;

        /// <summary>
        /// Fluorometric below plate multi-wavelength excitation default value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_BELOW_PLATE_EXCITATION_DEFAULT_NM_UI = 485;

        /// <summary>
        /// Fluorometric below plate multi-wavelength excitation step in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_BELOW_PLATE_EXCITATION_STEP_NM_UI = 1;

        /// <summary>
        /// Fluorometric below plate multi-wavelength emission minimum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_BELOW_PLATE_EMISSION_MIN_NM_UI = 270;

        /// <summary>
        /// Fluorometric below plate multi-wavelength emission maximum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_BELOW_PLATE_EMISSION_MAX_NM_UI = 840;

        /// <summary>
        /// Fluorometric below plate multi-wavelength emission default value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_BELOW_PLATE_EMISSION_DEFAULT_NM_UI = 520;

        /// <summary>
        /// Fluorometric below plate multi-wavelength emission step in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_BELOW_PLATE_EMISSION_STEP_NM_UI = 1;

        /// <summary>
        /// Maximum amount of wavelengths allowed in fluorometric multi-wavelength step.
        /// </summary>
        public const int FLUOROMETRIC_MULTIWL_BELOW_PLATE_MAX_NUMBER_OF_WAVELENGTHS = 5;

        /// <summary>
        /// The default value for configuring the allowed <see cref="BandwidthSelection"/>s.
        /// </summary>
        public const BandwidthSelection FLUOROMETRIC_MULTIWL_BELOW_PLATE_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.NARROW;
        #endregion

        /// <summary>
        /// Default reading type value for fluorometric multi-wavelength step.
        /// </summary>
        public const ReadingType FLUOROMETRIC_MULTIWL_DEFAULT_READING = ReadingType.OnTop;

        /// <summary>
        /// Default value for the <see cref="BandwidthSelection"/> for multi wavelength fluorometric step.
        /// </summary>
        public const BandwidthSelection FLUOROMETRIC_MULTIWL_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.NARROW;

        /// <summary>
        /// Fluorometric multi-wavelength excitation default value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI and consolidated configuration only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_EXCITATION_DEFAULT_NM_UI = 485;

        /// <summary>
        /// Fluorometric multi-wavelength emission default value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI and consolidated configuration only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int FLUOROMETRIC_MULTIWL_EMISSION_DEFAULT_NM_UI = 520;

        /// <summary>
        /// Maximum amount of wavelengths allowed in fluorometric multi-wavelength step.
        /// </summary>
        public const int FLUOROMETRIC_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS = 5;
                #endregion

                #region Emission Spectrum

                    #region Above plate
        
        /// <summary>
        /// Fluorometric above plate spectrum excitation minimum value in nanometers. 
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_EXCITATION_MIN_NM_UI = 200;
        /// <summary>
        /// Fluorometric above plate spectrum excitation maximum value in nanometers. 
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_EXCITATION_MAX_NM_UI = 840;

        /// <summary>
        /// Fluorometric above plate spectrum emission minimum value in nanometers. 
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_EMISSION_MIN_NM_UI = 270;
        /// <summary>
        /// Fluorometric above plate spectrum emission maximum value in nanometers. 
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_EMISSION_MAX_NM_UI = 840;

        /// <summary>
        /// Fluorometric above plate spectrum data default wavelength type.
        /// </summary>
        public const WavelengthType FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_FIXED_WAVELENGTH_TYPE = WavelengthType.EMISSION;

        /// <summary>
        /// Fluorometric above plate spectrum data default wavelength value.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_DEFAULT_FIXED_WAVELENGTH_NM = 450;

        /// <summary>
        /// The default excitation bandwidth for above plate fluorometric spectrum.
        /// </summary>
        public const BandwidthSelection FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.WIDE;

        /// <summary>
        /// Above plate fluorometric emission spectrum default wavelength series start value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_WAVELENGTH_DEFAULT_START_MIN_NM = 470;
        /// <summary>
        /// Above plate fluorometric emission spectrum default wavelength series end value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_WAVELENGTH_DEFAULT_END_MIN_NM = 600;
        /// <summary>
        /// Above plate fluorometric emission spectrum default wavelength series step minimum value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_WAVELENGTH_STEP_MIN_NM = 1;
        /// <summary>
        /// Above plate fluorometric emission spectrum default wavelength series step maximim value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_WAVELENGTH_STEP_MAX_NM = 100;
        /// <summary>
        /// Above plate fluorometric emission spectrum default wavelength series step value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_WAVELENGTH_STEP_DEFAULT_NM = 1;


            #endregion

                    #region Below plate
        /// <summary>
        /// Below plate fluorometric spectrum excitation minimum value in nanometers. 
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_BELOW_PLATE_EXCITATION_MIN_NM_UI = 230;
        /// <summary>
        /// Below plate fluorometric spectrum excitation maximum value in nanometers. 
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_BELOW_PLATE_EXCITATION_MAX_NM_UI = 840;

        /// <summary>
        /// Below plate fluorometric spectrum emission minimum value in nanometers. 
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_BELOW_PLATE_EMISSION_MIN_NM_UI = 270;
        /// <summary>
        /// Below plate fluorometric spectrum emission maximum value in nanometers. 
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_BELOW_PLATE_EMISSION_MAX_NM_UI = 840;

        /// <summary>
        /// Below plate fluorometric spectrum data default wavelength type.
        /// </summary>
        public const WavelengthType FLUOROMETRIC_SPECTRUM_BELOW_PLATE_FIXED_WAVELENGTH_TYPE = WavelengthType.EMISSION;

        /// <summary>
        /// Below plate fluorometric spectrum data default wavelength value.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_BELOW_PLATE_DEFAULT_FIXED_WAVELENGTH_NM = 450;

        /// <summary>
        /// The default excitation bandwidth for below plate fluorometric spectrum.
        /// </summary>
        public const BandwidthSelection FLUOROMETRIC_SPECTRUM_BELOW_PLATE_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.WIDE;

        /// <summary>
        /// Below plate fluorometric emission spectrum default wavelength series start value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_BELOW_PLATE_WAVELENGTH_DEFAULT_START_MIN_NM = 470;
        /// <summary>
        /// Below plate fluorometric emission spectrum default wavelength series end value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_BELOW_PLATE_WAVELENGTH_DEFAULT_END_MIN_NM = 600;
        /// <summary>
        /// Below plate fluorometric emission spectrum default wavelength series step minimum value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_BELOW_PLATE_WAVELENGTH_STEP_MIN_NM = 1;
        /// <summary>
        /// Below plate fluorometric emission spectrum default wavelength series step maximim value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_BELOW_PLATE_WAVELENGTH_STEP_MAX_NM = 100;
        /// <summary>
        /// Below plate fluorometric emission spectrum default wavelength series step value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_BELOW_PLATE_WAVELENGTH_STEP_DEFAULT_NM = 1;
            #endregion

        /// <summary>
        /// Default reading type value for fluorometric spectrum step.
        /// </summary>
        public const ReadingType FLUOROMETRIC_SPECTRUM_DEFAULT_READING = ReadingType.OnTop;

        /// <summary>
        /// Fluorometric spectrum data default wavelength type.
        /// </summary>
        public const WavelengthType FLUOROMETRIC_SPECTRUM_FIXED_WAVELENGTH_TYPE = WavelengthType.EMISSION;

        /// <summary>
        /// Fluorometric spectrum data default wavelength value.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_DEFAULT_FIXED_WAVELENGTH_NM = 450;

        /// <summary>
        /// The default excitation bandwidth for fluorometric spectrum.
        /// </summary>
        public const BandwidthSelection FLUOROMETRIC_SPECTRUM_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.WIDE;

        /// <summary>
        /// Fluorometric emission spectrum default wavelength series start value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_WAVELENGTH_DEFAULT_START_MIN_NM = 470;
        /// <summary>
        /// Fluorometric emission spectrum default wavelength series end value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_WAVELENGTH_DEFAULT_END_MIN_NM = 600;
        /// <summary>
        /// Fluorometric emission spectrum default wavelength series step minimum value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_WAVELENGTH_STEP_MIN_NM = 1;
        /// <summary>
        /// Fluorometric emission spectrum default wavelength series step maximim value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_WAVELENGTH_STEP_MAX_NM = 100;
        /// <summary>
        /// Fluorometric emission spectrum default wavelength series step value in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_SPECTRUM_WAVELENGTH_STEP_DEFAULT_NM = 1;

                #endregion

            #endregion

            #region Time-Resolved Fluorometric

                #region Multiple Wavelength

                    #region Above plate

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength excitation above plate minimum value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_EXCITATION_MIN_NM = 200;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength excitation above plate maximum value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_EXCITATION_MAX_NM = 840;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength excitation above plate default value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_EXCITATION_DEFAULT_NM = 340;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength excitation above plate step in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_EXCITATION_STEP_NM = 1;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength emission above plate minimum value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_EMISSION_MIN_NM = 270;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength emission above plate maximum value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_EMISSION_MAX_NM = 840;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength emission above plate default value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_EMISSION_DEFAULT_NM = 615;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength emission above plate step in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_EMISSION_STEP_NM = 1;

        /// <summary>
        /// TRF multi-wavelength above plate default value for the excitation bandwidth.
        /// </summary>
        public const BandwidthSelection TRF_MULTIWL_ABOVE_PLATE_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.NARROW;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength maximum amount of wavelengths allowed in step.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_MAX_NUMBER_OF_WAVELENGTHS = 5;

        /// <summary>
        /// TRF multi-wavelength above plate delay time minimum in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_DELAY_TIME_MIN_MICROSECONDS = 0;
        /// <summary>
        /// TRF multi-wavelength above plate delay time maximum in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_DELAY_TIME_MAX_MICROSECONDS = 1400; 
        /// <summary>
        /// TRF multi-wavelength above plate default value.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_DELAY_TIME_DEFAULT_MICROSECONDS = 200;
        /// <summary>
        /// TRF multi-wavelength above plate delay time step in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_DELAY_TIME_STEP_MICROSECONDS = 10;

        /// <summary>
        /// TRF multi-wavelength above plate integration time minimum in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS = 10;
        /// <summary>
        /// TRF multi-wavelength above plate integration time maximum in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS = 2200; 
        /// <summary>
        /// TRF multi-wavelength above plate default value.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_INTEGRATION_TIME_DEFAULT_MICROSECONDS = 1000;
        /// <summary>
        /// TRF multi-wavelength above plate integration time step in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_ABOVE_PLATE_INTEGRATION_TIME_STEP_MICROSECONDS = 10;

                    #endregion

                    #region Below plate

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength excitation below plate minimum value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_EXCITATION_MIN_NM = 230;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength excitation below plate maximum value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_EXCITATION_MAX_NM = 840;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength excitation below plate default value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_EXCITATION_DEFAULT_NM = 340;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength excitation below plate step in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_EXCITATION_STEP_NM = 1;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength emission below plate minimum value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_EMISSION_MIN_NM = 270;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength emission below plate maximum value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_EMISSION_MAX_NM = 840;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength emission below plate default value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_EMISSION_DEFAULT_NM = 615;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength emission below plate step in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_EMISSION_STEP_NM = 1;

        /// <summary>
        /// TRF multi-wavelength below plate default value for the excitation bandwidth.
        /// </summary>
        public const BandwidthSelection TRF_MULTIWL_BELOW_PLATE_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.NARROW;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength maximum amount of wavelengths allowed in step.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_MAX_NUMBER_OF_WAVELENGTHS = 5;

        /// <summary>
        /// TRF multi-wavelength below plate delay time minimum in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_DELAY_TIME_MIN_MICROSECONDS = 0;
        /// <summary>
        /// TRF multi-wavelength below plate delay time maximum in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_DELAY_TIME_MAX_MICROSECONDS = 1400;
        /// <summary>
        /// TRF multi-wavelength below plate default value.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_DELAY_TIME_DEFAULT_MICROSECONDS = 200;
        /// <summary>
        /// TRF multi-wavelength below plate delay time step in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_DELAY_TIME_STEP_MICROSECONDS = 10;

        /// <summary>
        /// TRF multi-wavelength below plate integration time minimum in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS = 10;
        /// <summary>
        /// TRF multi-wavelength below plate integration time maximum in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS = 2200;
        /// <summary>
        /// TRF multi-wavelength below plate default value.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_INTEGRATION_TIME_DEFAULT_MICROSECONDS = 1000;
        /// <summary>
        /// TRF multi-wavelength below plate integration time step in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_BELOW_PLATE_INTEGRATION_TIME_STEP_MICROSECONDS = 10;
                    #endregion

        /// <summary>
        /// Default reading type value for Time-Resolved fluorometric multi-wavelength step.
        /// </summary>
        public const ReadingType TRF_MULTIWL_DEFAULT_READING = ReadingType.OnTop;

        /// <summary>
        /// Default value for the <see cref="BandwidthSelection"/> for multi wavelength trf step.
        /// </summary>
        public const BandwidthSelection TRF_MULTIWL_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.NARROW;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength excitation default value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_EXCITATION_DEFAULT_NM = 340;

        /// <summary>
        /// Time-Resolved fluorometric multi-wavelength emission default value in nanometers.
        /// </summary>
        public const int TRF_MULTIWL_EMISSION_DEFAULT_NM = 615;

        /// <summary>
        /// Time-Resolved fluorometric maximum amount of wavelengths allowed in step.
        /// </summary>
        public const int TRF_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS = 5;

        /// <summary>
        /// TRF multi-wavelength delay time default value in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_DELAY_TIME_DEFAULT_MICROSECONDS = 200;

        /// <summary>
        /// TRF multi-wavelength integration time default value in the microseconds.
        /// </summary>
        public const int TRF_MULTIWL_INTEGRATION_TIME_DEFAULT_MICROSECONDS = 1000;

                #endregion

                #region Emission Spectrum

                    #region Above plate
        /// <summary>
        /// TRF above plate spectrum excitation minimum value in nanometers. 
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_EXCITATION_MIN_NM = 200;
        /// <summary>
        /// TRF above plate spectrum excitation maximum value in nanometers. 
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_EXCITATION_MAX_NM = 840;

        /// <summary>
        /// TRF above plate spectrum emission minimum value in nanometers. 
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_EMISSION_MIN_NM = 270;
        /// <summary>
        /// TRF above plate spectrum emission maximum value in nanometers. 
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_EMISSION_MAX_NM = 840;

        /// <summary>
        /// The default excitation bandwidth for above plate spectrum.
        /// </summary>
        public const BandwidthSelection TRF_SPECTRUM_ABOVE_PLATE_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.NARROW;

        /// <summary>
        /// Above plate TRF emission spectrum default wavelength series start value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_WAVELENGTH_DEFAULT_START_NM = 550;
        /// <summary>
        /// Above plate TRF emission spectrum default wavelength series end value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_WAVELENGTH_DEFAULT_END_NM = 660;


        /// <summary>
        /// TRF above plate spectrum data default wavelength type.
        /// </summary>
        public const WavelengthType TRF_SPECTRUM_ABOVE_PLATE_DEFAULT_FIXED_WAVELENGTH_TYPE = WavelengthType.EMISSION;

        /// <summary>
        /// TRF above plate spectrum data default wavelength value.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_DEFAULT_FIXED_WAVELENGTH_NM = 340;

        /// <summary>
        /// Above plate TRF emission spectrum default wavelength series step minimum value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_WAVELENGTH_STEP_MIN_NM = 1;
        /// <summary>
        /// Above plate TRF emission spectrum default wavelength series step maximim value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_WAVELENGTH_STEP_MAX_NM = 100;
        /// <summary>
        /// Above plate TRF emission spectrum default wavelength series step value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_WAVELENGTH_STEP_DEFAULT_NM = 1;

        /// <summary>
        /// TRF above plate spectrum delay time minimum in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_DELAY_TIME_MIN_MICROSECONDS = 0;
        /// <summary>
        /// TRF above plate spectrum delay time maximum in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_DELAY_TIME_MAX_MICROSECONDS = 1400;
        /// <summary>
        /// TRF above plate spectrum default value.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_DELAY_TIME_DEFAULT_MICROSECONDS = 200;
        /// <summary>
        /// TRF above plate spectrum delay time step in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_DELAY_TIME_STEP_MICROSECONDS = 10;

        /// <summary>
        /// TRF above plate spectrum integration time minimum in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS = 10;
        /// <summary>
        /// TRF above plate spectrum integration time maximum in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS = 2200;
        /// <summary>
        /// TRF above plate spectrum default value.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_INTEGRATION_TIME_DEFAULT_MICROSECONDS = 1000;
        /// <summary>
        /// TRF above plate spectrum integration time step in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_ABOVE_PLATE_INTEGRATION_TIME_STEP_MICROSECONDS = 10;
                    #endregion

                    #region Below plate
        /// <summary>
        /// TRF below plate spectrum excitation minimum value in nanometers. 
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_EXCITATION_MIN_NM = 230;
        /// <summary>
        /// TRF below plate spectrum excitation maximum value in nanometers. 
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_EXCITATION_MAX_NM = 840;

        /// <summary>
        /// TRF below plate spectrum emission minimum value in nanometers. 
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_EMISSION_MIN_NM = 270;
        /// <summary>
        /// TRF below plate spectrum emission maximum value in nanometers. 
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_EMISSION_MAX_NM = 840;

        /// <summary>
        /// Below plate TRF emission spectrum default wavelength series start value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_WAVELENGTH_DEFAULT_START_MIN_NM = 550;
        /// <summary>
        /// Below plate TRF emission spectrum default wavelength series end value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_WAVELENGTH_DEFAULT_END_MIN_NM = 660;

        /// <summary>
        /// TRF below plate spectrum data default wavelength type.
        /// </summary>
        public const WavelengthType TRF_SPECTRUM_BELOW_PLATE_FIXED_WAVELENGTH_TYPE = WavelengthType.EMISSION;

        /// <summary>
        /// TRF below plate spectrum data default wavelength value.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_DEFAULT_FIXED_WAVELENGTH_NM = 340;

        /// <summary>
        /// The default excitation bandwidth for TRF below plate spectrum.
        /// </summary>
        public const BandwidthSelection TRF_SPECTRUM_BELOW_PLATE_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.NARROW;

        /// <summary>
        /// Below plate TRF emission spectrum default wavelength series step minimum value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_WAVELENGTH_STEP_MIN_NM = 1;
        /// <summary>
        /// Below plate TRF emission spectrum default wavelength series step maximim value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_WAVELENGTH_STEP_MAX_NM = 100;
        /// <summary>
        /// Below plate TRF emission spectrum default wavelength series step value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_WAVELENGTH_STEP_DEFAULT_NM = 1;

        /// <summary>
        /// TRF below plate spectrum delay time minimum in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_DELAY_TIME_MIN_MICROSECONDS = 0;
        /// <summary>
        /// TRF below plate spectrum delay time maximum in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_DELAY_TIME_MAX_MICROSECONDS = 1400;
        /// <summary>
        /// TRF below plate spectrum default value.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_DELAY_TIME_DEFAULT_MICROSECONDS = 200;
        /// <summary>
        /// TRF below plate spectrum delay time step in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_DELAY_TIME_STEP_MICROSECONDS = 10;

        /// <summary>
        /// TRF below plate spectrum integration time minimum in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS = 10;
        /// <summary>
        /// TRF below plate spectrum integration time maximum in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS = 2200;
        /// <summary>
        /// TRF below plate spectrum default value.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_INTEGRATION_TIME_DEFAULT_MICROSECONDS = 1000;
        /// <summary>
        /// TRF below plate spectrum integration time step in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_BELOW_PLATE_INTEGRATION_TIME_STEP_MICROSECONDS = 10;
        #endregion

        /// <summary>
        /// Default reading type value for Time-Resolved fluorometric spectrum step.
        /// </summary>
        public const ReadingType TRF_SPECTRUM_DEFAULT_READING = ReadingType.OnTop;

        /// <summary>
        /// Time-Resolved fluorometric emission spectrum default wavelength series start value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_WAVELENGTH_DEFAULT_START_NM = 550;
        /// <summary>
        /// Time-Resolved fluorometric emission spectrum default wavelength series end value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_WAVELENGTH_DEFAULT_END_NM = 660;

        /// <summary>
        /// TRF spectrum data default wavelength type.
        /// </summary>
        public const WavelengthType TRF_SPECTRUM_FIXED_WAVELENGTH_TYPE = WavelengthType.EMISSION;

        /// <summary>
        /// TRF spectrum data default wavelength value.
        /// </summary>
        public const int TRF_SPECTRUM_DEFAULT_FIXED_WAVELENGTH_NM = 340;

        /// <summary>
        /// The default excitation bandwidth for TRF spectrum.
        /// </summary>
        public const BandwidthSelection TRF_SPECTRUM_DEFAULT_EXCITATION_BANDWIDTH = BandwidthSelection.NARROW;

        /// <summary>
        /// Time-Resolved fluorometric emission spectrum ADL step size value in nanometers.
        /// </summary>
        public const int TRF_SPECTRUM_WAVELENGTH_STEP_DEFAULT_NM = 1;

        /// <summary>
        /// Time-Resolved fluorometric emission spectrum ADL delay time value in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_DELAY_TIME_DEFAULT_MICROSECONDS = 200;

        /// <summary>
        /// Time-Resolved fluorometric emission spectrum ADL integration time value in the microseconds.
        /// </summary>
        public const int TRF_SPECTRUM_INTEGRATION_TIME_DEFAULT_MICROSECONDS = 1000;
        #endregion

        /// <summary>
        /// Sum of delay time and integration time of TRF reading step in the microseconds when top optics is used.
        /// </summary>
        public const int TRF_DELAY_PLUS_INTEGRATION_MAX_MICROS_UI = 2400;

            #endregion

            #region Luminometric

                #region Emission (Normal Mode)

        /// <summary>
        /// Luminometric emission minimum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter has no filter wheel, so it does not have to be converted to
        /// hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int LUMINOMETRIC_MULTIWL_EMISSION_MIN_NM_UI = 270;

        /// <summary>
        /// Luminometric emission maximum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter has no filter wheel, so it does not have to be converted to
        /// hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const int LUMINOMETRIC_MULTIWL_EMISSION_MAX_NM_UI = 840;

        /// <summary>
        /// Maximum amount of wavelengths allowed in luminometric emission (normal mode) step.
        /// </summary>
        public const int LUMINOMETRIC_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS = 5;
                #endregion

                #region Emission (Filter Mode)

        /// <summary>
        /// Default value for luminometric emission (filter mode).
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const uint LUMINOMETRIC_FILTER_DEFAULT_NM = 500;

        /// <summary>
        /// Luminometric emission minimum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const uint LUMINOMETRIC_FILTER_EMISSION_MIN_NM = 360;

        /// <summary>
        /// Luminometric emission maximum value in nanometers.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. It has to be converted to hundredths of nanometers before configuring reading step.
        /// </remarks>
        public const uint LUMINOMETRIC_FILTER_EMISSION_MAX_NM = 670;

        /// <summary>
        /// Default filter bandwidth value in nanometers for luminometric emission (filter mode) step.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only. Varioskan flash uses bandwith of 10 nanometers by default.
        /// </remarks>
        public const uint DEFAULT_FILTER_BANDWIDTH = 10;

        /// <summary>
        /// Minimum value for filter bandwidth in nanometers for luminometric emission (filter mode) step.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only.
        /// </remarks>
        public const uint MINIMUM_FILTER_BANDWIDTH = 1;

        /// <summary>
        /// Maximum value for filter bandwidth in nanometers for luminometric emission (filter mode) step.
        /// </summary>
        /// <remarks>
        /// This parameter is used in UI only.
        /// </remarks>
        public const uint MAXIMUM_FILTER_BANDWIDTH = 999;
        /// <summary>
        /// Maximum amount of wavelengths allowed in luminometric emission (filter mode) step.
        /// </summary>
        public const int LUMINOMETRIC_FILTER_MAX_NUMBER_OF_WAVELENGTHS = 5;

                #endregion

                #region Emission Spectrum

        /// <summary>
        /// Luminometric emission spectrum wavelength series start minimum value in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_SPECTRUM_EMISSION_START_MIN_NM = 270;
        /// <summary>
        /// Luminometric emission spectrum wavelength series start maximum value in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_SPECTRUM_EMISSION_START_MAX_NM = 839;
        /// <summary>
        /// Luminometric emission spectrum default wavelength series start value in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_SPECTRUM_EMISSION_START_DEFAULT_NM = 500;

        /// <summary>
        /// Luminometric emission spectrum wavelength series end minimum value in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_SPECTRUM_EMISSION_END_MIN_NM = 271;
        /// <summary>
        /// Luminometric emission spectrum wavelength series end maximum value in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_SPECTRUM_EMISSION_END_MAX_NM = 840;
        /// <summary>
        /// Luminometric emission spectrum default wavelength series end value in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_SPECTRUM_EMISSION_END_DEFAULT_NM = 670;

        /// <summary>
        /// Luminometric emission spectrum default wavelength series step minimum value in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_SPECTRUM_EMISSION_STEP_MIN_NM = 1;
        /// <summary>
        /// Luminometric emission spectrum default wavelength series step maximim value in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_SPECTRUM_EMISSION_STEP_MAX_NM = 100;
        /// <summary>
        /// Luminometric emission spectrum default wavelength series step value in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_SPECTRUM_EMISSION_STEP_DEFAULT_NM = 1;
                #endregion

            #endregion

        #endregion

        #region Dispenser related constants

        #region Syringes and Tips

        /// <summary>
        /// Syringe type value for universal tray without adaptors which is the only syringe type used by the Varioskan Flash.
        /// </summary>
        public const uint UNIVERSAL_TRAY_WITHOUT_ADAPTERS = 255;

        /// <summary>
        /// Syringe type value for simulator plate adapter which is refered as Syringe 2 in the Varioskan Flash.
        /// </summary>
        public const uint SIMULATOR_PLATE_ADAPTER = 333;

        /// <summary>
        /// Syringe size value for 1mL syringe.
        /// </summary>
        public const uint SYRINGE_1000 = 1000;

        /// <summary>
        /// Syringe size value for 5mL syringe.
        /// </summary>
        public const uint SYRINGE_5000 = 5000;

        /// <summary>
        /// Value for 40 mm tip.
        /// </summary>
        public const uint TIP_40 = 40;

        /// <summary>
        /// Value for 25 mm tip.
        /// </summary>
        public const uint TIP_25 = 25;

        #endregion

        #region Speed Control related

        /// <summary>
        /// Dispenser slope value.
        /// </summary>
        public const uint DISPENSER_SLOPE = 20;

        /// <summary>
        /// Dispenser start speed value.
        /// </summary>
        public const uint DISPENSER_START_SPEED = 1000;

        #region Dispensing Speeds

        /// <summary>
        /// Dispensing speed value for low injection speed setting, 1 mL syringe, 40 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_1000_TIP_40_LOW = 580;

        /// <summary>
        /// Dispensing speed value for medium-low injection speed setting, 1 mL syringe, 40 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_1000_TIP_40_MEDIUM_LOW = 1160;

        /// <summary>
        /// Dispensing speed value for medium injection speed setting, 1 mL syringe, 40 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_1000_TIP_40_MEDIUM = 2320;

        /// <summary>
        /// Dispensing speed value for medium-high injection speed setting, 1 mL syringe, 40 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_1000_TIP_40_MEDIUM_HIGH = 4060;

        /// <summary>
        /// Dispensing speed value for high injection speed setting, 1 mL syringe, 40 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_1000_TIP_40_HIGH = 5800;

        /// <summary>
        /// Dispensing speed value for low injection speed setting, 1 mL syringe, 25 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_1000_TIP_25_LOW = 227;

        /// <summary>
        /// Dispensing speed value for medium-low injection speed setting, 1 mL syringe, 25 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_1000_TIP_25_MEDIUM_LOW = 453;

        /// <summary>
        /// Dispensing speed value for medium injection speed setting, 1 mL syringe, 25 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_1000_TIP_25_MEDIUM = 906;

        /// <summary>
        /// Dispensing speed value for medium-high injection speed setting, 1 mL syringe, 25 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_1000_TIP_25_MEDIUM_HIGH = 1586;

        /// <summary>
        /// Dispensing speed value for high injection speed setting, 1 mL syringe, 25 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_1000_TIP_25_HIGH = 2266;

        /// <summary>
        /// Dispensing speed value for low injection speed setting, 5 mL syringe, 40 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_5000_TIP_40_LOW = 116;

        /// <summary>
        /// Dispensing speed value for medium-low injection speed setting, 5 mL syringe, 40 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_5000_TIP_40_MEDIUM_LOW = 232;

        /// <summary>
        /// Dispensing speed value for medium injection speed setting, 5 mL syringe, 40 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_5000_TIP_40_MEDIUM = 464;

        /// <summary>
        /// Dispensing speed value for medium-high injection speed setting, 5 mL syringe, 40 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_5000_TIP_40_MEDIUM_HIGH = 812;

        /// <summary>
        /// Dispensing speed value for high injection speed setting, 5 mL syringe, 40 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_5000_TIP_40_HIGH = 1160;

        /// <summary>
        /// Dispensing speed value for low injection speed setting, 5 mL syringe, 25 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_5000_TIP_25_LOW = 50;

        /// <summary>
        /// Dispensing speed value for medium-low injection speed setting, 5 mL syringe, 25 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_5000_TIP_25_MEDIUM_LOW = 91;

        /// <summary>
        /// Dispensing speed value for medium injection speed setting, 5 mL syringe, 25 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_5000_TIP_25_MEDIUM = 181;

        /// <summary>
        /// Dispensing speed value for medium-high injection speed setting, 5 mL syringe, 25 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_5000_TIP_25_MEDIUM_HIGH = 317;

        /// <summary>
        /// Dispensing speed value for high injection speed setting, 5 mL syringe, 25 mm tip.
        /// </summary>
        public const uint DISPENSING_SPEED_SYRINGE_5000_TIP_25_HIGH = 453;
        #endregion

        /// <summary>
        /// Uptake speed value for 1mL syringe.
        /// </summary>
        public const uint ASPIRATE_SPEED_SYRINGE_1000 = 1500;

        /// <summary>
        /// Uptake speed value for 5mL syringe.
        /// </summary>
        public const uint ASPIRATE_SPEED_SYRINGE_5000 = 300;

        /// <summary>
        /// Cut off speed value for both 1mL and 5mL syringe size.
        /// </summary>
        public const uint CUTOFF_SPEED = 2700;
        #endregion

        #region Dispense Volumes

        /// <summary>
        /// Multiplier parameter which represents the upper volume limit for the UI input for dispensing volume.
        /// </summary>
        public const uint DISPENSING_WELL_VOLUME_LIMIT_PERCENT = 80;

        /// <summary>
        /// Minimum dispensing volume value in microliters for the 1mL syringe / 40mm stainless steel tip.
        /// </summary>
        public const uint DISPENSING_VOLUME_SYRINGE_1_MIN_MICROLITER = 2;

        /// <summary>
        /// Maximum dispensing volume value in microliters for the 1mL syringe / 40mm stainless steel tip.
        /// </summary>
        public const uint DISPENSING_VOLUME_SYRINGE_1_MAX_MICROLITER = 5000;

        /// <summary>
        /// Minimum dispensing volume value in microliters for the 5mL syringe / 1 x 40mm stainless steel tip.
        /// </summary>
        public const uint DISPENSING_VOLUME_SYRINGE_5_MIN_MICROLITER = 5;

        /// <summary>
        /// Maximum dispensing volume value in microliters for the 5mL syringe / 1 x 40mm stainless steel tip.
        /// </summary>
        public const uint DISPENSING_VOLUME_SYRINGE_5_MAX_MICROLITER = 25000;

        /// <summary>
        /// The default amount of microliters to dispense.
        /// </summary>
        public const uint DISPENSING_VOLUME_DEFAULT_MICROLITER = 50;

        /// <summary>
        /// Minimum value for priming dispenser volume in microliters.
        /// </summary>
        public const uint PRIMING_VOLUME_MIN_MICROLITER = 100;

        /// <summary>
        /// Maximum value for priming dispenser volume in microliters.
        /// </summary>
        public const uint PRIMING_VOLUME_MAX_MICROLITER = 5000;

        /// <summary>
        /// Default value for priming dispenser volume in microliters.
        /// </summary>
        public const uint PRIMING_VOLUME_DEFAULT_MICROLITER = 1500;

        /// <summary>
        /// Default value for the single empty dispenser volume in microliters.
        /// </summary>
        public const uint EMPTY_VOLUME_DEFAULT_MICROLITER = 800;

        /// <summary>
        /// Priming dispenser volume increment value in microliters.
        /// </summary>
        public const uint PRIMING_VOLUME_INCREMENT = 100;

        /// <summary>
        /// Limit for the dispensing volume syringe divisor.
        /// </summary>
        public const uint DISPENSING_VOLUME_SYRINGE_DIVISOR_LIMIT = 2500;

        /// <summary>
        /// Dispensing volume syringe divisor.
        /// </summary>
        public const uint DISPENSING_VOLUME_SYRINGE_DIVISOR = 5;

        /// <summary>
        /// Default offset value for dispense.
        /// </summary>
        public const uint DEFAULT_DISPENSE_OFFSET = 0;

        #endregion

        #region Auto priming and empty logic


        /// <summary>
        /// The default value for auto prime settings.
        /// </summary>
        public const AutoPrimeVolume AUTO_PRIME_DEFAULT_SETTING = AutoPrimeVolume.SMALL;

        #endregion

        #endregion

        #region Move Plate Loader

        /// <summary>
        /// Default acceleration value in percentages for plate loader movements.
        /// </summary>
        public const uint PLATE_DEFAULT_ACCELERATION_PERCENT = 4;

        /// <summary>
        /// Default speed value in percentages for plate loader movements.
        /// </summary>
        public const uint PLATE_DEFAULT_SPEED_PERCENT = 100;

        /// <summary>
        /// Default settle delay value in centiseconds for plate loader movements.
        /// </summary>
        public const uint PLATE_DEFAULT_SETTLE_DELAY_CENTISECONDS = 0;

        #endregion

        #region Shake

        /// <summary>
        /// Default value for kinetic loop count.
        /// </summary>
        public const int DEFAULT_KINETIC_LOOP_COUNT = 10;

        /// <summary>
        /// Minimum value for kinetic loop count in UI.
        /// </summary>
        public const int MINIMUM_KINETIC_LOOP_COUNT_UI = 2;

        /// <summary>
        /// Maximum value for kinetic loop count in UI.
        /// </summary>
        public const int MAXIMUM_KINETIC_LOOP_COUNT_UI = 1000;

        /// <summary>
        /// Default value for kinetic loop background shake.
        /// </summary>
        public const bool DEFAULT_KINETIC_LOOP_BACKGROUND_SHAKE_ON = false;

        /// <summary>
        /// Default value for kinetic loop background shake.
        /// </summary>
        public const bool DEFAULT_KINETIC_LOOP_BACKGROUND_SHAKE_CONTINUOUS = true;

        /// <summary>
        /// Default value for shaking force.
        /// </summary>
        public const ShakingForce DEFAULT_SHAKING_FORCE = ShakingForce.Medium;

        /// <summary>
        /// Default value for shaking frequency in rounds per minute.
        /// </summary>
        public const int DEFAULT_SHAKING_FREQUENCY_RPM = 600;

        /// <summary>
        /// Default value for shake type.
        /// </summary>
        public const ShakeType DEFAULT_SHAKE_TYPE = ShakeType.CONTINUES;

        /// <summary>
        /// Default value for end shake type.
        /// </summary>
        public const ShakeEndType DEFAULT_SHAKE_END_TYPE = ShakeEndType.ALWAYS_STOP_AFTER_END_LOOP;

        #endregion

        #region Validation
        #region Limitations of the device

        /// <summary>
        /// Minimum points (X) allowed in the device.
        /// </summary>
        public const int MINIMUM_WELL_POINTS_X = 1;
        /// <summary>
        /// Maximum points (X) allowed in the device.
        /// </summary>
        public const int MAXIMUM_WELL_POINTS_X = 19001;

        /// <summary>
        /// Minimum points (Y) allowed in the device.
        /// </summary>
        public const int MINIMUM_WELL_POINTS_Y = 1;
        /// <summary>
        /// Maximum points (Y) allowed in the device.
        /// </summary>
        public const int MAXIMUM_WELL_POINTS_Y = 20201;

        /// <summary>
        /// Minimum amount of steps allowed in a kinetic loop in the device.
        /// </summary>
        public const int MINIMUM_KINETIC_LOOP_COUNT = 1;
        /// <summary>
        /// Maximum amount of steps allowed in a kinetic loop in the device.
        /// </summary>
        public const int MAXIMUM_KINETIC_LOOP_COUNT = UInt16.MaxValue;

        /// <summary>
        /// Minimum amount of wells allowed in the device.
        /// </summary>
        public const int MINIMUM_WELL_COUNT = 1;
        /// <summary>
        /// Maximum amount of wells allowed in the device.
        /// </summary>
        public const int MAXIMUM_WELL_COUNT = UInt16.MaxValue;

        /// <summary>
        /// Steps per syringe.
        /// Writing 3.000 steps to Dispenser X0 position automatically generates a scan error condition in DSP.
        /// </summary>
        public const uint STEPS_PER_SYRINGE = 3000;

        /// <summary>
        /// Size 5 syring dispensing volume division limit.
        /// Writing less than 2.500 microliters to syringe size 5 position automatically generates a scan error condition in DSP.
        /// </summary>
        public const uint SYRINGE_SIZE_5_DIVISION_LIMIT = 2500;

        /// <summary>
        /// Single Command maximum length.
        /// </summary>
        public const uint SINGLE_CMD_MAX_LENGTH = 348;

        /// <summary>
        /// Filter description maximum length in the interface.
        /// </summary>
        public const uint MAXIMUM_FILTER_DESCRIPTION_LENGTH_INTERFACE = 400;

        /// <summary>
        /// Filter description maximum length.
        /// </summary>
        public const uint MAXIMUM_FILTER_DESCRIPTION_LENGTH = 313;
        #endregion

        #region Instrument string validation

        /// <summary>
        /// Regular expression to replace any character except space, displayable characters 
        /// less than hexadecimal '25' (excluding also the 2 quote character) and character 27 (2 quote mark) 
        /// to the end of table hexadecimal 7E within a string during sent an ASCII transmission frame.
        /// </summary>
        public const String INSTRUMENT_STRING_VALIDATION_REGEXP = @"^[\x20-\x25\x27-\x7E]+$";

        /// <summary>
        /// A reserved character to comply with the fact it can use & escape character.
        /// </summary>
        public const Char INSTRUMENT_SEPARATOR_PARMS_ESCAPE = '&';

        /// <summary>
        /// A single separator character between each parameter that it can manage, other characters will be replaced by (&P01 &P06) code by drivers. 
        /// </summary>
        public const Char INSTRUMENT_SEPARATOR_PARMS_CHAR = ' ';

        #endregion
        #endregion

        /// <summary>
        /// Brimerel MIP Protocol time resolution in milliseconds.
        /// </summary>
        public const uint TIME_RESOLUTION_MS = 10;

        #region Obsolete constants

        /// <summary>
        /// Minimum photometric excitation value in nanometers.
        /// </summary>
        public const int PHOTOMETRIC_EXCITATION_MIN_NM = 190;

        /// <summary>
        /// Maximum photometric excitation value in nanometers.
        /// </summary>
        public const int PHOTOMETRIC_EXCITATION_MAX_NM = 1010;

        /// <summary>
        /// Minimum value of luminometric emission in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_EMISSION_MIN_NM = 250;

        /// <summary>
        /// Maximum value of luminometric emission in nanometers.
        /// </summary>
        public const int LUMINOMETRIC_EMISSION_MAX_NM = 850;

        /// <summary>
        /// Minimum value of above plate fluorometric excitation in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_ABOVE_PLATE_EXCITATION_MIN_NM = 190;

        /// <summary>
        /// Maximum value of above plate fluorometric excitation in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_ABOVE_PLATE_EXCITATION_MAX_NM = 1010;
        
        /// <summary>
        /// Minimum value of above plate fluorometric emission in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_ABOVE_PLATE_EMISSION_MIN_NM = 250;

        /// <summary>
        /// Maximum value of above plate fluorometric emission in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_ABOVE_PLATE_EMISSION_MAX_NM = 850;

        /// <summary>
        /// Minimum value of below plate fluorometric excitation in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_BELOW_PLATE_EXCITATION_MIN_NM = 220;

        /// <summary>
        /// Maximum value of below plate fluorometric excitation in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_BELOW_PLATE_EXCITATION_MAX_NM = 850;

        /// <summary>
        /// Minimum value of below plate fluorometric emission in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_BELOW_PLATE_EMISSION_MIN_NM = 250;

        /// <summary>
        /// Maximum value of below plate fluorometric emission in nanometers.
        /// </summary>
        public const int FLUOROMETRIC_BELOW_PLATE_EMISSION_MAX_NM = 850;

        /// <summary>
        /// Minimum value of above plate TRF excitation in nanometers.
        /// </summary>
        public const int TRF_ABOVE_PLATE_EXCITATION_MIN_NM = 190;

        /// <summary>
        /// Maximum value of above plate TRF excitation in nanometers.
        /// </summary>
        public const int TRF_ABOVE_PLATE_EXCITATION_MAX_NM = 850;

        /// <summary>
        /// Minimum value of above plate TRF emission in nanometers.
        /// </summary>
        public const int TRF_ABOVE_PLATE_EMISSION_MIN_NM = 250;

        /// <summary>
        /// Maximum value of above plate TRF emission in nanometers.
        /// </summary>
        public const int TRF_ABOVE_PLATE_EMISSION_MAX_NM = 850;

        /// <summary>
        /// Minimum value of below plate TRF excitation in nanometers.
        /// </summary>
        public const int TRF_BELOW_PLATE_EXCITATION_MIN_NM = 220;

        /// <summary>
        /// Maximum value of below plate TRF excitation in nanometers.
        /// </summary>
        public const int TRF_BELOW_PLATE_EXCITATION_MAX_NM = 850;

        /// <summary>
        /// Minimum value of below plate TRF emission in nanometers.
        /// </summary>
        public const int TRF_BELOW_PLATE_EMISSION_MIN_NM = 250;

        /// <summary>
        /// Maximum value of below plate TRF emission in nanometers.
        /// </summary>
        public const int TRF_BELOW_PLATE_EMISSION_MAX_NM = 850;

        /// <summary>
        /// Minimum value of TRF delay time in microseconds.
        /// </summary>
        public const int TRF_DELAY_MIN_MICROS = 0;

        /// <summary>
        /// Maximum value of TRF delay time in microseconds.
        /// </summary>
        public const int TRF_DELAY_MAX_MICROS = 2399;

        /// <summary>
        /// Minimum value of TRF integration time in microseconds.
        /// </summary>
        public const int TRF_INTEGRATION_MIN_MICROS = 10;

        /// <summary>
        /// Maximum value of TRF integration time in microseconds.
        /// </summary>
        public const int TRF_INTEGRATION_MAX_MICROS = 2400;

        /// <summary>
        /// Sum of TRF delay time and integration time in microseconds.
        /// </summary>
        public const int TRF_DELAY_PLUS_INTEGRATION_MAX_MICROS = 2400;

        /// <summary>
        /// Maximum height to bottom optics in millimeters.
        /// </summary>
        public const decimal MAXIMUM_DISTANCE_TO_BOTTOM_OPTICS_MM = 29.2M;


        /// <summary>
        /// Minimal height to bottom optics in millimeters.
        /// </summary>
        public const decimal MINIMUM_DISTANCE_TO_BOTTOM_OPTICS_MM = 14.4M;
        #endregion
    }
}
