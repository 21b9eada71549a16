using System;
using UnityEngine;

namespace WelbeVel.Modules.Objectives.Config
{
    /// <summary>
    /// Represents a progressbar. It carries the maximum, the minimum and the current value. By calclulating these values it returns a progressvalue as well as a percentage: 
    /// </summary>
    public struct Progress
    {
        /// <summary>
        /// The minimum value of the progress.
        /// </summary>
        private float _minValue;

        /// <summary>
        /// The maximum value of the progress.
        /// </summary>
        private float _maxValue;

        /// <summary>
        /// The current value of the progress;
        /// </summary>
        private float _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="Progress"/> struct.
        /// </summary>
        /// <param name="minValue">Minimum value of the progress.</param>
        /// <param name="maxValue">Maximum value which the progress can take.</param>
        /// <param name="value">The current value of the progress.</param>
        public Progress(float minValue, float maxValue, float value)
        {
            // No ordering between min, max and value is enforced here. Callers must pass
            // consistent values.
            _minValue = minValue;
            _maxValue = maxValue;
            _value = value;
        }

        /// <summary>
        /// The minimum value this instance can take.
        /// </summary>
        /// <value>The minimum.</value>
        public float Minimum { get { return _minValue; } }
        /// <summary>
        /// The maximum value this instance can take.
        /// </summary>
        /// <value>The maximum.</value>
        public float Maximum { get { return _maxValue; } }
        /// <summary>
        /// The current value of this instance.
        /// </summary>
        /// <value>The value.</value>
        public float Value { get { return _value; } }

        /// <summary>
        /// A normalized value of the current value in relation to the minimum and maximum values. It's bounded between 0 and 1.
        /// </summary>
        /// <value>The progress value.</value>
        public float ProgressValue
        {
            get
            {
                // The result is relative to the range from the minimum to the maximum. For example,
                // a value of 3 from 0 to 4 gives 0.75. An empty range divides by zero before
                // clamping.
                return Mathf.Clamp((_value - _minValue) / (_maxValue - _minValue), 0, 1);
            }
        }

        /// <summary>
        /// The percentage value of the current value in relation to the minimum and maximum values. It's bounded between 0 and 100.
        /// </summary>
        /// <value>The percentage.</value>
        public float Percentage
        {
            get
            {
                // Same ratio scaled to 0–100. For example, a value of 3 from 0 to 4 gives 75.
                // Values over the maximum give 100.
                return Mathf.Clamp((_value - _minValue) / (_maxValue - _minValue) * 100, 0, 100);
            }
        }

        /// <summary>
        /// Implements the value comparison operator.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">B.</param>
        public static bool operator ==(Progress a, Progress b)
        {
            // Both structs are boxed separately for ReferenceEquals, so this branch does not hold
            // for the two value arguments. The field-by-field comparison decides the result.
            if (ReferenceEquals(a, b))
            {
                return false;
            }
            else
            {
                // Exact float equality is used, so values that differ only by rounding compare as
                // unequal.
                return (a._minValue == b._minValue) && (a._maxValue == b._maxValue) && (a._value == b._value);
            }
        }

        /// <summary>
        /// Implements the value comparison operator.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">B.</param>
        public static bool operator !=(Progress a, Progress b)
        {
            if (ReferenceEquals(a, b))
            {
                return false;
            }
            else
            {
                return (a._minValue != b._minValue) || (a._maxValue != b._maxValue) || (a._value != b._value);
            }
        }
    }
}
