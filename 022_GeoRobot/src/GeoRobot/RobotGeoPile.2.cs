/*
 * Models a pile as a segment between two nodes, with a cross-section, a selection flag and four
 * public R values that start at zero. Its geometric members work everything out from the node
 * coordinates: which end is higher or lower, an upward-pointing direction, the full length and the
 * vertical extent. ToString joins a summary, the node and section texts and the four R values.
 */
using System;
namespace GeoRobot
{
	public struct RobotGeoPile
	{
		/// <summary>
		/// Gives an empty pile: id -1, two empty nodes and a default section.
		/// </summary>
		public RobotGeoPile(bool isEmpty)
		{
			this.id = -1;
			this.firstNode = new RobotGeoNode(true);
			this.secondNode = new RobotGeoNode(true);
			this.crossSection = default(RobotGeoSection);
			this.isSelectedForCalculation = false;
			this.R22 = 0.0;
			this.R21 = 0.0;
			this.R12 = 0.0;
			this.R11 = 0.0;
		}

		public RobotGeoPile(int id, RobotGeoNode firstNode, RobotGeoNode secondNode, RobotGeoSection crossSection)
		{
			this.id = id;
			this.firstNode = firstNode;
			this.secondNode = secondNode;
			this.crossSection = crossSection;
			this.isSelectedForCalculation = false;
			this.R22 = 0.0;
			this.R21 = 0.0;
			this.R12 = 0.0;
			this.R11 = 0.0;
		}

		public int Id
		{
			get
			{
				return this.id;
			}
		}

		public bool IsSelectedForCalculation
		{
			get
			{
				return this.isSelectedForCalculation;
			}
			set
			{
				this.isSelectedForCalculation = value;
			}
		}

		public RobotGeoNode FirstNode
		{
			get
			{
				return this.firstNode;
			}
		}

		public RobotGeoNode SecondNode
		{
			get
			{
				return this.secondNode;
			}
		}

		public RobotGeoSection CrossSection
		{
			get
			{
				return this.crossSection;
			}
		}

		/// <summary>
		/// Returns the node with the larger Z; on a tie the first node wins.
		/// </summary>
		public RobotGeoNode GetTopNode
		{
			get
			{
				if (!(this.firstNode.Z >= this.secondNode.Z))
				{
					return this.SecondNode;
				}
				return this.FirstNode;
			}
		}

		/// <summary>
		/// On equal Z this also returns the first node, so top and bottom are then the same node.
		/// </summary>
		public RobotGeoNode GetBottomNode
		{
			get
			{
				if (!(this.firstNode.Z <= this.secondNode.Z))
				{
					return this.SecondNode;
				}
				return this.FirstNode;
			}
		}

		/// <summary>
		/// Gives the vector from the first node to the second, negated when the second lies lower,
		/// so its Z is never negative. For example, first (0,0,5) and second (1,0,2) give (1,0,-3),
		/// then (-1,0,3). The result carries id -1.
		/// </summary>
		public RobotGeoNode GetDirectionVector
		{
			get
			{
				RobotGeoNode result = new RobotGeoNode(-1, this.secondNode.X - this.firstNode.X, this.secondNode.Y - this.firstNode.Y, this.secondNode.Z - this.firstNode.Z);
				if (this.secondNode.Z < this.firstNode.Z)
				{
					result.Negative();
				}
				return result;
			}
		}

		/// <summary>
		/// Gives the straight distance between the nodes, as the absolute length of their
		/// difference vector.
		/// </summary>
		public double Length()
		{
			RobotGeoVector3D robotGeoVector3D = new RobotGeoVector3D(this.secondNode.X - this.firstNode.X, this.secondNode.Y - this.firstNode.Y, this.secondNode.Z - this.firstNode.Z);
			return Math.Abs(robotGeoVector3D.Length());
		}

		/// <summary>
		/// Counts only the Z difference, so nodes at Z 5 and 2 give 3 whatever their horizontal
		/// offset.
		/// </summary>
		public double VerticalLength()
		{
			return Math.Abs(this.secondNode.Z - this.firstNode.Z);
		}

		public override string ToString()
		{
			string text2 = null;
			// When the check call returns true, this block is skipped and text2 stays null. The
			// result then holds only the R-value text, since C# string concatenation treats null
			// as empty.
			if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(96))
			{
				string text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3586);
				object[] array = new object[4];
				array[0] = this.id;
				array[1] = this.firstNode.Id.ToString();
				array[2] = this.secondNode.Id.ToString();
				array[3] = this.Length();
				string summary = string.Format(text, array);
				text2 = string.Format(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3672), new object[]
				{
					summary,
					this.firstNode.ToString(),
					this.secondNode.ToString(),
					this.crossSection.ToString()
				});
			}
			// Passes the R values in the order R21, R22, R11, R12, each with its own format
			// string.
			text2 = text2 + string.Format(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3716), new object[]
			{
				this.R21.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3832)),
				this.R22.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3840)),
				this.R11.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3848)),
				this.R12.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3856))
			});
			return text2;
		}

		private int id;

		private bool isSelectedForCalculation;

		private RobotGeoNode firstNode;

		private RobotGeoNode secondNode;

		private RobotGeoSection crossSection;

		/// <summary>
		/// Public fields that callers can set directly; both constructors zero them.
		/// </summary>
		public double R11;

		public double R12;

		public double R21;

		public double R22;
	}
}
