/*
 * Stand-in for the commercial DTI.ImageMan imaging library: the list of pages a viewer shows, and
 * the progress callback of a load.
 */
namespace DTI.ImageMan
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Reports how much of a long operation is done.
    /// </summary>
    public delegate void ProcessEventHandler(object sender, ProcessEventArgs e);

    /// <summary>
    /// Progress of a long operation.
    /// </summary>
    public class ProcessEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the report of one step.
        /// </summary>
        public ProcessEventArgs(int processed)
        {
            Processed = processed;
        }

        /// <summary>
        /// Percent of the whole that this step did.
        /// </summary>
        public int Processed { get; private set; }
    }

    /// <summary>
    /// An ordered list of images with a current one.
    /// </summary>
    public class ImageCollection : IEnumerable<ImImage>
    {
        private List<ImImage> _images = new List<ImImage>();

        private int _currentImageIndex;

        /// <summary>
        /// Raised after an image is added or the list is cleared, on the thread that changed it.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// Number of images.
        /// </summary>
        public int Count
        {
            get { return _images.Count; }
        }

        /// <summary>
        /// The image at a zero-based index.
        /// </summary>
        public ImImage this[int index]
        {
            get { return _images[index]; }
        }

        /// <summary>
        /// The current image, or null when the list is empty.
        /// </summary>
        public ImImage CurrentImage
        {
            get { return _images.Count == 0 ? null : _images[_currentImageIndex]; }
        }

        /// <summary>
        /// Index of the current image. Any index outside the list throws, but for 0 on an empty
        /// list.
        /// </summary>
        public int CurrentImageIndex
        {
            get { return _currentImageIndex; }
            set
            {
                if (value != 0 && (value < 0 || value >= _images.Count))
                {
                    throw new ArgumentOutOfRangeException("value", value, "No image has this index.");
                }
                if (value != _currentImageIndex)
                {
                    _currentImageIndex = value;
                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Appends an image.
        /// </summary>
        public void Add(ImImage image)
        {
            _images.Add(image);
            OnChanged();
        }

        /// <summary>
        /// Removes every image without disposing it.
        /// </summary>
        public void Clear()
        {
            _images.Clear();
            _currentImageIndex = 0;
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Enumerates the images in order.
        /// </summary>
        public IEnumerator<ImImage> GetEnumerator()
        {
            return _images.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
