using System;
using System.Collections.Generic;

namespace Radeo.Utilities
{
	/// <summary>The property links of a workspace or container, one per source path and property.</summary>
	[Serializable]
	public class PropertyLinkManager
	{
		public delegate void LinkRemovedHandler(string source, string property);

		[field: NonSerialized]
		public event EventHandler Changed;
		[field: NonSerialized]
		public event LinkRemovedHandler LinkRemoved;

		List<PropertyLink> links = new List<PropertyLink>();

		/// <summary>The links, as saved with the project.</summary>
		public PropertyLink[] Links
		{
			get { return links.ToArray(); }
			set { links = new List<PropertyLink>(value ?? new PropertyLink[0]); }
		}

		public PropertyLink[] GetLinks()
		{
			return links.ToArray();
		}

		/// <summary>The links whose source is the named object.</summary>
		public PropertyLink[] GetLinks(string sourcePath)
		{
			List<PropertyLink> ret = new List<PropertyLink>();
			foreach (PropertyLink l in links)
				if (l.SourcePath == sourcePath)
					ret.Add(l);
			return ret.ToArray();
		}

		int IndexOf(string sourcePath, string propertyName)
		{
			for (int i = 0; i < links.Count; i++)
				if (links[i].SourcePath == sourcePath && links[i].PropertyName == propertyName)
					return i;
			return -1;
		}

		/// <summary>Adds the link, replacing one that sets the same property of the same object.</summary>
		public void AddLink(PropertyLink link)
		{
			int i = IndexOf(link.SourcePath, link.PropertyName);
			if (i >= 0)
				links[i] = link;
			else
				links.Add(link);
			OnChanged();
		}

		/// <summary>Replaces the link kept under the old source and property with the given one.</summary>
		public void UpdateLink(string oldSourcePath, string oldPropertyName, PropertyLink link)
		{
			int i = IndexOf(oldSourcePath, oldPropertyName);
			if (i >= 0)
				links.RemoveAt(i);
			if (i >= 0 && (oldSourcePath != link.SourcePath || oldPropertyName != link.PropertyName) && LinkRemoved != null)
				LinkRemoved(oldSourcePath, oldPropertyName);
			AddLink(link);
		}

		/// <summary>Removes the link; LinkRemoved lets the owner reset the property.</summary>
		public void RemoveLink(PropertyLink link)
		{
			if (RemoveLinkNoEvent(link))
			{
				if (LinkRemoved != null)
					LinkRemoved(link.SourcePath, link.PropertyName);
				OnChanged();
			}
		}

		public bool RemoveLinkNoEvent(PropertyLink link)
		{
			int i = links.IndexOf(link);
			if (i < 0)
				i = IndexOf(link.SourcePath, link.PropertyName);
			if (i < 0)
				return false;
			links.RemoveAt(i);
			return true;
		}

		void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
