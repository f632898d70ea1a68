// Stand-in for the model classes of the PerpetuumSoft Instrumentation library: an instrument is a list
// of named rectangles and groups, read from a plain text model, drawn as filled rectangles.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace PerpetuumSoft.Instrumentation.Model
{
    public class Element
    {
        bool visible = true;
        internal Instrument owner;

        public string Name { get; internal set; }

        /// <summary>
        /// A hidden element is neither drawn nor hit; a hidden group hides all of its elements.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    owner.Recalculate();
                }
            }
        }
    }

    public class Rectangle : Element
    {
        internal RectangleF bounds;
        internal Color colour;
    }

    public class Group : Element
    {
        internal readonly List<Element> elements = new List<Element>();
    }

    public class Instrument
    {
        // Top-level elements in drawing order: each is drawn over those before it.
        readonly List<Element> elements = new List<Element>();
        readonly Dictionary<string, Element> byName = new Dictionary<string, Element>();

        internal event EventHandler Changed;

        public object GetObject(string name)
        {
            Element element;
            byName.TryGetValue(name, out element);
            return element;
        }

        public void Recalculate()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the model, one element a line: "Rectangle Name x y width height colour" or
        /// "Group Name"; the lines after a group, up to its "End", are its elements.
        /// </summary>
        internal static Instrument Parse(string text)
        {
            Instrument instrument = new Instrument();
            Stack<List<Element>> open = new Stack<List<Element>>();
            open.Push(instrument.elements);
            foreach (string line in text.Split('\n'))
            {
                string[] words = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (words[0] == "End")
                {
                    open.Pop();
                    continue;
                }
                Element element;
                if (words[0] == "Group")
                {
                    element = new Group();
                }
                else if (words[0] == "Rectangle")
                {
                    element = new Rectangle
                    {
                        bounds = new RectangleF(number(words[2]), number(words[3]), number(words[4]), number(words[5])),
                        colour = ColorTranslator.FromHtml(words[6])
                    };
                }
                else
                {
                    throw new FormatException("Unknown model element: " + line);
                }
                element.Name = words[1];
                element.owner = instrument;
                instrument.byName[element.Name] = element;
                open.Peek().Add(element);
                if (element is Group)
                {
                    open.Push(((Group)element).elements);
                }
            }
            return instrument;
        }

        static float number(string word)
        {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        internal void Draw(Graphics graphics)
        {
            draw(graphics, elements);
        }

        static void draw(Graphics graphics, List<Element> elements)
        {
            foreach (Element element in elements)
            {
                if (!element.Visible)
                {
                    continue;
                }
                Rectangle rectangle = element as Rectangle;
                if (rectangle != null)
                {
                    using (SolidBrush brush = new SolidBrush(rectangle.colour))
                    {
                        graphics.FillRectangle(brush, rectangle.bounds);
                    }
                }
                else
                {
                    draw(graphics, ((Group)element).elements);
                }
            }
        }

        /// <summary>
        /// The topmost visible rectangle at a point of the model, or null.
        /// </summary>
        internal Element ElementAt(PointF point)
        {
            return elementAt(point, elements);
        }

        static Element elementAt(PointF point, List<Element> elements)
        {
            for (int i = elements.Count - 1; i >= 0; i--)
            {
                Element element = elements[i];
                if (!element.Visible)
                {
                    continue;
                }
                Rectangle rectangle = element as Rectangle;
                Element hit = rectangle != null
                    ? (rectangle.bounds.Contains(point) ? rectangle : null)
                    : elementAt(point, ((Group)element).elements);
                if (hit != null)
                {
                    return hit;
                }
            }
            return null;
        }
    }
}
