using System;
using System.Collections.Generic;
using ComponentPro.Documents.Filters;

namespace ComponentPro.Pdf.ContentManagement
{
    /// <summary>
    /// Defines Separation color space.
    /// </summary>
    class SeparationColorSpace : ColorSpace
    {
        private ColorSpace _alternateColorSpace;
        private Function _tintTransform;
        /// <summary>
        /// Gets the default brush of the color space.
        /// </summary>
        public override Brush DefaultBrush
        {
            // The default brush is fully transparent, so drawing before any tint is set paints
            // nothing.
            get { return new PdfSolidBrush(Color.Transparent); }
        }
        /// <summary>
        /// Gets the number of color components.
        /// </summary>
        public override int Components
        {
            // A Separation space always takes exactly one tint component.
            get { return 1; }
        }
        /// <summary>
        /// Gets alternate color space.
        /// </summary>
        public ColorSpace AlternateColorSpace
        {
            get { return _alternateColorSpace; }
            private set { _alternateColorSpace = value; }
        }
        /// <summary>
        /// Gets tint transform function.
        /// </summary>
        public Function TintTransform
        {
            get { return _tintTransform; }
            private set { _tintTransform = value; }
        }
        /// <summary>
        /// Gets the color space type of the alternate color space.
        /// </summary>
        public override ComponentPro.Documents.Filters.ColorSpace Type
        {
            // Reports the alternate space's type, so Load must have run first; before that
            // AlternateColorSpace is null and this throws.
            get { return AlternateColorSpace.Type; }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="contentManager">Content provider of the color space</param>
        public SeparationColorSpace(PdfContentManager contentManager) : base(contentManager) { }

        /// <summary>
        /// Loads specific information to this color space instance.
        /// </summary>
        /// <param name="arrayColorSpace">Input color space data</param>
        public void Load(PdfArray arrayColorSpace)
        {
            // This follows the PDF Separation array layout [/Separation name alternateSpace
            // tintTransform]. Index 2 is the alternate space and index 3 is the tint transform.
            // The colorant name at index 1 is not read.
            AlternateColorSpace = arrayColorSpace.GetObject<ColorSpace>(2, PdfObjectsConverter.ColorSpaceConverter);
            TintTransform = arrayColorSpace.GetObject<Function>(3, PdfObjectsConverter.FunctionConverter);
            IsLoaded = true;
        }

        /// <summary>
        /// Creates a color from color space and components.
        /// </summary>
        /// <param name="operands">Components</param>
        /// <returns>A new color</returns>
        public override Color CreateColor(object[] operands)
        {
            // The tint goes through the tint transform, and its outputs become the components of
            // the alternate space.
            return AlternateColorSpace.CreateColor(ArrayHelper.ToObjectArray<double>(TintTransform.ExecuteFunction(ConvertComponentsToDouble(operands))));
        }
        /// <summary>
        /// Creates a color from components of the color space.
        /// </summary>
        /// <param name="components">Color space components</param>
        /// <param name="i">Begin offset of components</param>
        /// <returns>Color</returns>
        public override Color CreateColor(byte[] components, int i)
        {
            ColorSpace alternateColorSpace = AlternateColorSpace;
            Function tintTransform = TintTransform;
            // Only the one byte at offset i is read and scaled to 0..1: 255 gives 1.0 and 128
            // gives about 0.502.
            double[] tints = new double[] { components[i] / 255d };
            return alternateColorSpace.CreateColor(ArrayHelper.ToObjectArray<double>((tintTransform.ExecuteFunction(tints))));
        }
        /// <summary>
        /// Creates a brush shading pattern.
        /// </summary>
        /// <param name="shadingOperator">Shading operator</param>
        /// <param name="operands">Operands</param>
        /// <returns>Shading pattern brush</returns>
        public override Brush CreateBrushPattern(ShadingOperator shadingOperator, object[] operands)
        {
            return AlternateColorSpace.CreateBrushPattern(shadingOperator, ArrayHelper.ToObjectArray<double>(TintTransform.ExecuteFunction(ConvertComponentsToDouble(operands))));
        }


        /// <summary>
        /// The result has one entry per operand, in the same order, and each operand is converted
        /// on its own.
        /// </summary>
        private static double[] ConvertComponentsToDouble(object[] operands)
        {
            double[] result = new double[operands.Length];
            for (int i = 0; i < operands.Length; i++)
                MathHelper.TryGetDouble(operands[i], out result[i]);
            return result;
        }

    }

    /// <summary>
    /// Defines Pattern color space
    /// </summary>
    [PdfObjectTypeConverterAttribute(TypeName = "Pattern", SubtypeProperty = "PatternType", SubtypeValue = "2")]
    class ShadingPattern : Pattern
    {
        private readonly PdfReferencedResource<Shading> _shading;
        private readonly PdfResource<PdfDictionary> _resources;

        /// <summary>
        /// Gets the shading pattern.
        /// </summary>
        public Shading Shading
        {
            get { return _shading.GetValue(); }
            set { _shading.SetValue(value); }
        }
        /// <summary>
        /// Gets the resource dictionary of the pattern.
        /// </summary>
        public PdfDictionary Resources
        {
            get { return _resources.GetValue(); }
            set { _resources.SetValue(value); }
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="contentManager">Content manager of the pattern.</param>
        public ShadingPattern(PdfContentManager contentManager) : base(contentManager)
        {
            // The shading is read from the Shading entry as a referenced resource, through the
            // shading converter.
            _shading = CreateReferencedResource<Shading>(new PdfNameConverter("Shading", true), PdfObjectsConverter.ShadingConverter);
            // Resources is backed by the ExtGState entry of the pattern dictionary.
            _resources = CreateLazyResource<PdfDictionary>(new PdfNameConverter("ExtGState"));
        }
        /// <summary>
        /// Creates the pattern from the shading of this pattern.
        /// </summary>
        /// <param name="device">Device that the pattern is drawn on.</param>
        /// <param name="operands">Operands of the operator.</param>
        /// <returns>Shading pattern.</returns>
        protected override CustomShadingPattern CreateCustomPattern(ShadingDevice device, object[] operands)
        {
            // Requires a Shading entry; the operands are forwarded unchanged.
            return Shading.CreateShadingPattern(device, operands);
        }
    }
    /// <summary>
    /// Represents the base shading function class.
    /// </summary>
    abstract class Function : PdfObjectConvertible
    {
        private readonly PdfResource<PdfArray> _domain;
        private readonly PdfResource<PdfArray> _range;
        /// <summary>
        /// Gets the function domain.
        /// </summary>
        public PdfArray Domain
        {
            get { return _domain.GetValue(); }
            set { _domain.SetValue(value); }
        }
        /// <summary>
        /// Gets the function range.
        /// </summary>
        public PdfArray Range
        {
            get { return _range.GetValue(); }
            set { _range.SetValue(value); }
        }
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="contentProvider">Content provider of the function</param>
        public Function(PdfContentManager contentProvider) : base(contentProvider)
        {
            _domain = CreateLazyResource<PdfArray>(new PdfNameConverter("Domain", true));
            _range = CreateLazyResource<PdfArray>(new PdfNameConverter("Range"));

        }

        /// <summary>
        /// Interpolates the <paramref name="value"/> value in the range of [a,b] into [c, d].
        /// </summary>
        /// <param name="value">Value to interpolate in the range of [a,b]</param>
        /// <param name="a">Lower bound of the rates</param>
        /// <param name="b">Upper bound of the rates</param>
        /// <param name="c">Lower bound of the target range</param>
        /// <param name="d">Upper bound of the target range</param>
        /// <returns>Interpolated value</returns>
        public static double Interpolate(double value, double a, double b, double c, double d)
        {
            // Linear map from [a,b] to [c,d]: value 0.5 with [0,1] mapped to [0,10] gives 5.
            // Requires a != b, otherwise the division yields infinity or NaN.
            return c + ((value - a) * ((d - c) / (b - a)));
        }
        /// <summary>
        /// Crops the value from the range of [<paramref name="a"/>, <paramref name="b"/>].
        /// </summary>
        /// <param name="value">Original value.</param>
        /// <param name="a">Lower bound</param>
        /// <param name="b">Upper bound</param>
        /// <returns>Cropped value.</returns>
        public static double Crop(double value, double a, double b)
        {
            // Bounds are inclusive: Crop(1.5, 0, 1) gives 1 and Crop(1, 0, 1) gives 1.
            if (value < a)
                return a;
            if (value > b)
                return b;
            return value;
        }


        /// <summary>
        /// Creates the function instance from the stream data.
        /// </summary>
        /// <param name="contentProvider">Content provider of the function.</param>
        /// <param name="stream">Stream of the function.</param>
        /// <returns>The function instance created from data.</returns>
        public static Function CreateFunction(PdfContentManager contentProvider, PdfStream stream)
        {
            // The function type comes from the stream's dictionary, but loading gets the whole
            // stream so that sampled functions can read their sample data.
            Function f = CreateEmptyFunction(contentProvider, stream.Dictionary);
            f.LoadFromDictionary(stream);
            return f;
        }
        /// <summary>
        /// Creates the function instance from the dictionary data.
        /// </summary>
        /// <param name="contentProvider">Content provider of the function.</param>
        /// <param name="dictionary">Dictionary of the function.</param>
        /// <returns>The function instance created from data.</returns>
        public static Function CreateFunction(PdfContentManager contentProvider, PdfDictionary dictionary)
        {
            // Only the stream overload fills a sampled function's sample table; a sampled function
            // created here from a bare dictionary has none.
            Function f = CreateEmptyFunction(contentProvider, dictionary);
            f.LoadFromDictionary(dictionary);
            return f;
        }

        /// <summary>
        /// Executes the function data.
        /// </summary>
        /// <param name="input">Input of the function data.</param>
        /// <returns>Output of the function calculation.</returns>
        public double[] ExecuteFunction(double[] input)
        {
            // Input is clamped to Domain before evaluation, and the output is clamped to Range
            // afterwards.
            return CropToRange(ExecuteInternal(CropFromDomain(input)));
        }
        /// <summary>
        /// Loads the specific data to function resources.
        /// </summary>
        /// <param name="stream">Stream of the function.</param>
        public virtual void LoadFromDictionary(PdfStream stream)
        {
            LoadFromDictionary(stream.Dictionary);
        }

        /// <summary>
        /// Interpolates the function result from input.
        /// </summary>
        /// <param name="input">Function input.</param>
        /// <returns>Function result interpolated from input.</returns>
        protected abstract double[] ExecuteInternal(double[] input);

        private static Function CreateEmptyFunction(PdfContentManager contentProvider, PdfDictionary dictionary)
        {
            int type;
            // A missing FunctionType leaves type at 0 and therefore builds a sampled function.
            dictionary.TryGetValue("FunctionType", out type);
            switch (type)
            {
                case 0:
                    return new PdfSampledFunction(contentProvider);
                case 2:
                    return new PdfExponentialFunction(contentProvider);
                case 3:
                    return new PdfStittchingFunction(contentProvider);
                // Only function types 0, 2 and 3 are supported; any other value throws
                // NotSupportedException.
                default:
                    throw new NotSupportedException("Function type is not supported");
            }
        }
        private double[] CropFromDomain(double[] input)
        {
            double[] newInput = new double[input.Length];
            for (int i = 0; i < input.Length; i++)
            {
                // Input i uses Domain entries 2i and 2i+1, so input 1 uses Domain[2] and
                // Domain[3]. An input without a pair gets bounds 0 and 0 and is clamped to 0.
                double domain0, domain1;
                Domain.TryGetValue(i * 2, out domain0);
                Domain.TryGetValue(i * 2 + 1, out domain1);
                newInput[i] = Crop(input[i], domain0, domain1);
            }
            return newInput;
        }
        private double[] CropToRange(double[] input)
        {
            // Range is optional; without it the output passes through unchanged.
            if (Range == null)
                return input;
            double[] newInput = new double[input.Length];
            for (int i = 0; i < input.Length; i++)
            {
                // Output i is clamped by Range entries 2i and 2i+1, the same pairing as Domain.
                double range0, range1;
                Range.TryGetValue(i * 2, out range0);
                Range.TryGetValue(i * 2 + 1, out range1);
                newInput[i] = Crop(input[i], range0, range1);
            }
            return newInput;
        }
    }
    /// <summary>
    /// Exponential shading function.
    /// </summary>
    [PdfObjectTypeConverter(TypeName = "Function", SubtypeProperty = "FunctionType", SubtypeValue = "2")]
    class PdfExponentialFunction : Function
    {
        private readonly PdfResource<PdfArray> _c0;
        private readonly PdfResource<PdfArray> _c1;
        private readonly PdfResource<PdfReal> _number;
        /// <summary>
        /// Gets the first static color of the function.
        /// </summary>
        public PdfArray C0
        {
            get { return _c0.GetValue(); }
            set { _c0.SetValue(value); }
        }
        /// <summary>
        /// Gets the second static color of the function.
        /// </summary>
        public PdfArray C1
        {
            get { return _c1.GetValue(); }
            set { _c1.SetValue(value); }
        }
        /// <summary>
        /// Gets the exponent that the color is calculated by input with.
        /// </summary>
        public PdfReal Number
        {
            get { return _number.GetValue(); }
            set { _number.SetValue(value); }
        }
        /// <summary>
        /// Gets the number of color components in the function.
        /// </summary>
        public int ResultValuesCount { get { return C0.Count; } }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="contentProvider">Content provider of the function</param>
        public PdfExponentialFunction(PdfContentManager contentProvider) : base(contentProvider)
        {
            // C0 defaults to [0] and C1 to [1], giving a single output that rises from 0 to 1.
            _c0 = CreateLazyResource<PdfArray>(new PdfNameConverter("C0"), new PdfArray(ContentManager, new object[] { 0d }));
            _c1 = CreateLazyResource<PdfArray>(new PdfNameConverter("C1"), new PdfArray(ContentManager, new object[] { 1d }));
            _number = CreateConvertedResource<PdfReal>(new PdfNameConverter("N", true), PdfObjectsConverter.PdfRealConverter);
        }
        /// <summary>
        /// Interpolates the function result from input.
        /// </summary>
        /// <param name="input">Function input.</param>
        /// <returns>Function result interpolated from input.</returns>
        protected override double[] ExecuteInternal(double[] input)
        {
            // Outputs are laid out input by input. With 2 inputs and 3 components per result,
            // input j fills entries 3j to 3j+2 of a 6-entry array.
            double[] newColors = new double[input.Length * ResultValuesCount];
            for (int j = 0; j < input.Length; j++)
            {
                double[] value = Calculate(input[j]);
                for (int i = 0; i < value.Length; i++)
                    newColors[j * ResultValuesCount + i] = value[i];
            }
            return newColors;
        }

        private double[] Calculate(double value)
        {
            double[] newValue = new double[ResultValuesCount];
            for (int i = 0; i < newValue.Length; i++)
            {
                double c0, c1;
                // A component missing from C1 reads as 0, so when C1 is shorter than C0 those
                // components interpolate toward 0.
                C0.TryGetValue(i, out c0);
                C1.TryGetValue(i, out c1);
                newValue[i] = Calculate(c0, c1, value);
            }
            return newValue;
        }

        private double Calculate(double value0, double value1, double posInInput)
        {
            // The result is C0 + x^N * (C1 - C0): with C0 0, C1 1, N 2 and x 0.5 it is 0.25.
            return value0 + System.Math.Pow(posInInput, Number.Value) * (value1 - value0);
        }
    }
    /// <summary>
    /// Sampled shading function type.
    /// </summary>
    [PdfObjectTypeConverter(TypeName = "Function", SubtypeProperty = "FunctionType", SubtypeValue = "0")]
    class PdfSampledFunction : Function
    {
        private readonly PdfResource<PdfArray> _size;
        private readonly PdfResource<PdfInteger> _bitsPerSample;
        private readonly PdfResource<PdfArray> _encode;
        private readonly PdfResource<PdfArray> _decode;
        private int outputSize;
        private int[][] samples;
        /// <summary>
        /// Gets the size of the samples array
        /// </summary>
        public PdfArray Size
        {
            get { return _size.GetValue(); }
            set { _size.SetValue(value); }
        }
        /// <summary>
        /// Gets the bits used in the samples array for each element.
        /// </summary>
        public PdfInteger BitsPerSample
        {
            get { return _bitsPerSample.GetValue(); }
            set { _bitsPerSample.SetValue(value); }
        }
        /// <summary>
        /// Gets the pairs of encoding numbers to alter the samples inputs. Corresponds to <see cref="Size"/>.
        /// </summary>
        public PdfArray Encode
        {
            get
            {
                // The default Encode maps each dimension to [0, Size-1], so Size [4 3] gives [0 3
                // 0 2]. Storing it through the setter means it is built only once.
                if (_encode.GetValue() == null)
                {
                    PdfArray encode = new PdfArray(ContentManager);
                    for (int i = 0; i < Size.Count; i++)
                    {
                        int size;
                        Size.TryGetValue(i, out size);
                        encode.Add(0);
                        encode.Add(size - 1);
                    }
                    Encode = encode;
                }
                return _encode.GetValue();
            }
            set { _encode.SetValue(value); }
        }
        /// <summary>
        /// Gets the pairs of decoding numbers to alter the results.
        /// </summary>
        public PdfArray Decode
        {
            get
            {
                // Without a Decode entry the Range pairs are used, so samples are scaled straight
                // into the output range.
                if (_decode.GetValue() == null)
                    return Range;
                return _decode.GetValue();
            }
            set { _decode.SetValue(value); }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="contentProvider">Content provider of the function.</param>
        public PdfSampledFunction(PdfContentManager contentProvider) : base(contentProvider)
        {
            _size = CreateLazyResource<PdfArray>(new PdfNameConverter("Size", true));
            _bitsPerSample = CreateConvertedResource<PdfInteger>(new PdfNameConverter("BitsPerSample", true), PdfObjectsConverter.PdfIntConverter);
            _encode = CreateLazyResource<PdfArray>(new PdfNameConverter("Encode"));
            _decode = CreateLazyResource<PdfArray>(new PdfNameConverter("Decode"));
        }

        public override void LoadFromDictionary(PdfStream shadingDictionary)
        {
            base.LoadFromDictionary(shadingDictionary);
            // One bit reader runs across all samples, so values are read strictly in sequence,
            // output by output within each grid point.
            PdfBitReader bitReader = new PdfBitReader(shadingDictionary.Data, BitsPerSample.Value);
            int size = 1;
            // The number of grid points is the product of Size: Size [4 3] gives 12.
            for (int i = 0; i < Size.Count; i++)
            {
                int temp;
                Size.TryGetValue(i, out temp);
                size *= temp;
            }

            // The number of outputs per point comes from the Range pairs. With 6 Range entries
            // there are 3 outputs, so 12 points read 36 values.
            outputSize = Range.Count / 2;
            // The first dimension varies fastest, and IndexFromInput must use the same order.
            this.samples = new int[size][];
            for (int i = 0; i < size; i++)
            {
                samples[i] = new int[outputSize];
                for (int j = 0; j < outputSize; j++)
                    samples[i][j] = bitReader.ReadNextBits();
            }
        }

        /// <summary>
        /// Interpolates the function result from input.
        /// </summary>
        /// <param name="input">Function input.</param>
        /// <returns>Function result interpolated from input.</returns>
        protected override double[] ExecuteInternal(double[] input)
        {
            int[] encodedInput = new int[input.Length];
            double domain0, domain1, encode0, encode1;
            int size;
            for (int i = 0; i < input.Length; i++)
            {
                Domain.TryGetValue(i * 2, out domain0);
                Domain.TryGetValue(i * 2 + 1, out domain1);
                Encode.TryGetValue(i * 2, out encode0);
                Encode.TryGetValue(i * 2 + 1, out encode1);
                Size.TryGetValue(i, out size);
                // Each input is mapped through Domain and Encode and rounded to a whole sample
                // index. The nearest sample is used, with no interpolation between neighbours.
                encodedInput[i] = EncodeToRange(input[i], domain0, domain1, encode0, encode1, size);
            }
            int index = IndexFromInput(encodedInput);
            int[] samples = this.samples[index];
            double[] result = new double[samples.Length];
            // This is the largest sample value for the bit width: 8 bits give 255.
            int maxValue = (1 << BitsPerSample.Value) - 1;
            double decode0, decode1;
            for (int i = 0; i < samples.Length; i++)
            {
                Decode.TryGetValue(i * 2, out decode0);
                Decode.TryGetValue(i * 2 + 1, out decode1);
                // A sample of 128 at 8 bits with Decode [0 1] gives about 0.502.
                result[i] = DecodeFromRange(samples[i], maxValue, decode0, decode1);
            }
            return result;

        }
        /// <summary>
        /// Encodes the single <paramref name="value"/> data to domain of the function
        /// </summary>
        /// <param name="value">Input that data should be encoded to.</param>
        /// <param name="domain0">First point of input in the function.</param>
        /// <param name="domain1">Second point of input in the function.</param>
        /// <param name="encode0">First point of target range.</param>
        /// <param name="encode1">Second point of target range.</param>
        /// <param name="size">Domain range size.</param>
        /// <returns>Encoded sample index.</returns>
        private static int EncodeToRange(double value, double domain0, double domain1, double encode0, double encode1, int size)
        {
            // With Domain [0 1], Encode [0 3] and Size 4, input 0.6 encodes to 1.8, stays within
            // [0, 3] and rounds to 2.
            double encodedValue = Interpolate(value, domain0, domain1, encode0, encode1);
            encodedValue = Crop(encodedValue, 0d, size - 1);
            // Math.Round sends midpoints to the even neighbour, so 2.5 becomes 2 and 3.5 becomes
            // 4.
            return (int)Math.Round(encodedValue);
        }
        /// <summary>
        /// Decodes the input from sample value.
        /// </summary>
        /// <param name="sample">Bit range size sample value.</param>
        /// <param name="maxValue">Maximum bit range value.</param>
        /// <param name="decode0">First point of the decoding range.</param>
        /// <param name="decode1">Second point of the decoding range.</param>
        /// <returns>Decoded value from interpolated bit range.</returns>
        private static double DecodeFromRange(double sample, double maxValue, double decode0, double decode1)
        {
            return Interpolate(sample, 0d, maxValue, decode0, decode1);
        }
        private int IndexFromInput(int[] input)
        {
            // The first dimension is fastest: Size [4 3] with indices [2 1] gives 2 + 4 * 1 = 6.
            int index = input[0];
            int mul = 1;
            for (int i = 1; i < input.Length; i++)
            {
                int size;
                Size.TryGetValue(i - 1, out size);
                mul *= size;
                index += mul * input[i];
            }

            return index;
        }
    }
    /// <summary>
    /// Stitching shading function type.
    /// </summary>
    [PdfObjectTypeConverter(TypeName = "Function", SubtypeProperty = "FunctionType", SubtypeValue = "3")]
    class PdfStittchingFunction : Function
    {

        private readonly PdfResource<PdfArray> _functions;
        private readonly PdfResource<PdfArray> _bounds;
        private readonly PdfResource<PdfArray> _encode;
        /// <summary>
        /// Gets the functions of the stitching function type.
        /// </summary>
        public PdfArray Functions
        {
            get { return _functions.GetValue(); }
            set { _functions.SetValue(value); }
        }
        /// <summary>
        /// Gets the bounds of the functions.
        /// </summary>
        public PdfArray Bounds
        {
            get { return _bounds.GetValue(); }
            set { _bounds.SetValue(value); }
        }
        /// <summary>
        /// Gets the encoding points of functions.
        /// </summary>
        public PdfArray Encode
        {
            get { return _encode.GetValue(); }
            set { _encode.SetValue(value); }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="contentProvider">Content provider of the function</param>
        public PdfStittchingFunction(PdfContentManager contentProvider) : base(contentProvider)
        {
            _functions = CreateLazyResource<PdfArray>(new PdfNameConverter("Functions", true));
            _bounds = CreateLazyResource<PdfArray>(new PdfNameConverter("Bounds", true));
            _encode = CreateLazyResource<PdfArray>(new PdfNameConverter("Encode", true));
        }
        /// <summary>
        /// Interpolates the function result from input.
        /// </summary>
        /// <param name="input">Function input.</param>
        /// <returns>Function result interpolated from input.</returns>
        protected override double[] ExecuteInternal(double[] input)
        {
            // Only the first input is used, since stitching functions take a single input.
            double inputValue = input[0];
            int index;
            Function function = FunctionFromValue(inputValue, out index);
            double first, last, encodeFirst, encodeLast;
            // The chosen function's subdomain runs from the previous bound (Domain[0] for the
            // first function) to the next bound (Domain[1] for the last).
            if (index > 0)
                Bounds.TryGetValue(index - 1, out first);
            else
                Domain.TryGetValue(0, out first);
            if (index < Functions.Count - 1)
                Bounds.TryGetValue(index, out last);
            else
                Domain.TryGetValue(1, out last);

            // Function k uses Encode entries 2k and 2k+1.
            Encode.TryGetValue(index * 2, out encodeFirst);
            Encode.TryGetValue(index * 2 + 1, out encodeLast);

            // With Domain [0 1], Bounds [0.5] and Encode [0 1 0 1], input 0.7 picks the second
            // function with subdomain [0.5, 1] and is passed on as 0.4.
            return function.ExecuteFunction(new double[] { Interpolate(inputValue, first, last, encodeFirst, encodeLast) });
        }

        private Function FunctionFromValue(double value, out int index)
        {
            for (int i = 0; i < Bounds.Count; i++)
            {
                double bounds;
                Bounds.TryGetValue(i, out bounds);
                // The comparison is strict, so a value equal to a bound goes to the next function:
                // 0.5 with Bounds [0.5] picks the second.
                if (value < bounds)
                {
                    index = i;
                    return Functions.GetObject<Function>(i, PdfObjectsConverter.FunctionConverter);
                }
            }
            // Values at or above the last bound fall to the last function, and so does every value
            // when Bounds is empty.
            index = Functions.Count - 1;
            return Functions.GetObject<Function>(index, PdfObjectsConverter.FunctionConverter);
        }
    }

}
