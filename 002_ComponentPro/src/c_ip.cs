/*
 * Reads a PDF from a stream and resolves its objects on demand. The constructor has the parser
 * fill the cross-reference table, trailer and cross-reference stream, then picks the encryption
 * dictionary and document ID from them. LoadObject resolves a reference through the
 * cross-reference stream first and the table offset second, and c_d5123d2b caches every non-stream
 * result it gets back. The byte helpers pass data through the encryption object, keyed by the
 * owner's object and generation numbers. The page list is filled once by walking the page tree
 * from the catalog.
 */
using ComponentPro.Documents.FormatProviders;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

internal class c_ip
{
	private readonly PdfFormatProvider provider;

	/// <summary>
	/// Objects registered under a reference by c_dbcf1614; registering the same reference again
	/// replaces the earlier value.
	/// </summary>
	private readonly Dictionary<c_hz, c_fa> registeredObjects;

	/// <summary>
	/// Holds loaded entries by reference, except entries whose value is a c_ic stream, which are
	/// never stored and are loaded again on each request.
	/// </summary>
	private readonly Dictionary<c_hz, c_sj> objectCache;

	private readonly List<c_wo> pages;

	private readonly c_st parser;

	private readonly c_ho crossReferenceTable;

	private readonly c_we crossReferenceStream;

	private readonly c_si trailer;

	private readonly c_sa encrypt;

	private readonly c_ia documentId;

	private c_fd fontsManager;

	private c_iq resourceManager;

	public c_rz DocumentCatalog
	{
		get
		{
			// The cross-reference stream's root wins; the trailer's root is used only when there
			// is no stream or the stream has no root, and null comes back when neither exists.
			if (this.crossReferenceStream != null && this.crossReferenceStream.get_Root() != null)
			{
				return this.crossReferenceStream.get_Root();
			}
			if (this.trailer != null)
			{
				return this.trailer.get_Root();
			}
			return null;
		}
	}

	public c_iq ResourceManager
	{
		get
		{
			return this.resourceManager;
		}
		private set
		{
			this.resourceManager = value;
		}
	}

	public c_fd FontsManager
	{
		get
		{
			if (this.fontsManager == null)
			{
				this.fontsManager = new c_fd(this);
			}
			return this.fontsManager;
		}
	}

	private c_sa Encrypt
	{
		get
		{
			return this.encrypt;
		}
	}

	public c_ip(PdfFormatProvider provider, Stream stream)
	{
		this.provider = provider;
		this.objectCache = new Dictionary<c_hz, c_sj>();
		this.registeredObjects = new Dictionary<c_hz, c_fa>();
		this.pages = new List<c_wo>();
		this.ResourceManager = new c_iq(this);
		this.parser = new c_st(this, stream);
		// The parser sets all three out fields; any of them may be null, and each later use checks
		// for that.
		this.parser.c_38272b67(out this.crossReferenceTable, out this.trailer, out this.crossReferenceStream);
		this.encrypt = null;
		this.documentId = null;
		if (this.crossReferenceStream != null)
		{
			this.encrypt = this.crossReferenceStream.get_Encrypt();
			this.documentId = this.crossReferenceStream.get_ID();
		}
		if (this.trailer != null)
		{
			// ?? keeps values already taken from the cross-reference stream, so the trailer only
			// fills whichever of the two is still null.
			this.encrypt = (this.encrypt ?? this.trailer.get_Encrypt());
			this.documentId = (this.documentId ?? this.trailer.get_ID());
		}
		if (this.encrypt != null)
		{
			// Algorithm values up to 2.0 pass; for example 1 or 2 is accepted and 4 throws
			// NotSupportedException.
			if (this.encrypt.get_Algorithm().get_Value() > 2.0)
			{
				throw new NotSupportedException("Encryption method is not supported.");
			}
			// c_97690b88 runs only when a document ID exists; without an ID the encryption object
			// is kept but this call is never made.
			if (this.encrypt != null && this.documentId != null)
			{
				this.encrypt.c_97690b88(this.documentId, string.Empty);
			}
		}
	}

	/// <summary>
	/// Leaves every field at its default, so the collections, parser and cross-reference data are
	/// all null.
	/// </summary>
	internal c_ip()
	{
	}

	public void c_dbcf1614(c_hz reference, c_fa value)
	{
		this.registeredObjects[reference] = value;
	}

	public bool c_15a474bb(c_hz reference, out c_fa value)
	{
		return this.registeredObjects.TryGetValue(reference, out value);
	}

	public byte[] c_19d0fbca(c_sj owner, byte[] input)
	{
		// With no encryption dictionary the input array is returned as is.
		if (this.Encrypt != null)
		{
			return this.Encrypt.c_19d0fbca(owner.get_ObjectNumber(), owner.get_GenerationNumber(), input);
		}
		return input;
	}

	public byte[] c_bde1ce30(c_sj owner, byte[] input)
	{
		if (this.Encrypt != null)
		{
			return this.Encrypt.c_bde1ce30(owner.get_ObjectNumber(), owner.get_GenerationNumber(), input);
		}
		return input;
	}

	public byte[] c_580935f7(c_hz reference)
	{
		// Bypasses the cache and casts straight to c_ic, so a non-stream value throws
		// InvalidCastException and an unresolved reference throws NullReferenceException.
		c_sj entry = this.LoadObject(reference, true);
		c_ic streamObject = (c_ic)entry.get_Value();
		return streamObject.get_Data();
	}

	public byte[] c_ca8e5717(c_hz reference)
	{
		bool lockTaken = false;
		byte[] result;
		try
		{
			// Locks on the shared provider so that callers using the same provider read through
			// the parser one at a time; lockTaken makes sure Exit runs only if Enter succeeded.
			Monitor.Enter(this.provider, ref lockTaken);
			result = this.c_580935f7(reference);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this.provider);
			}
		}
		return result;
	}

	public c_sj c_d5123d2b(c_hz reference)
	{
		// Delegates with the flag set to true, the value LoadObject is given by default.
		return this.c_d5123d2b(reference, true);
	}

	public c_sj c_d5123d2b(c_hz reference, bool flag)
	{
		c_sj entry;
		if (!this.objectCache.TryGetValue(reference, out entry))
		{
			entry = this.LoadObject(reference, flag);
			c_ic streamObject = entry.get_Value() as c_ic;
			if (streamObject == null)
			{
				this.objectCache[reference] = entry;
			}
		}
		return entry;
	}

	public void c_82f183b<T>(T target) where T : c_fa
	{
		// Nothing is loaded for a null target, one that is already loaded, or one that has no
		// reference.
		if (target == null || target.get_IsLoaded() || target.get_Reference() == null)
		{
			return;
		}
		c_sj entry = this.c_d5123d2b(target.get_Reference());
		target.c_19c1ef09(entry);
	}

	public T c_9e18b7cb<T>(c_hz reference) where T : class
	{
		c_sj entry = this.c_d5123d2b(reference);
		// The as cast yields null when the value is not a T, rather than throwing.
		return entry.get_Value() as T;
	}

	public IList<c_wo> c_22b503b3()
	{
		// The tree is walked only while the list is empty, so a document that yields no pages
		// walks it again on every call.
		if (this.pages.Count == 0)
		{
			this.CollectPages(this.DocumentCatalog.Pages.get_Reference());
		}
		return this.pages;
	}

	public c_sj c_1ac20248(long offset, bool flag)
	{
		return this.parser.c_1ac20248(offset, flag);
	}

	private void CollectPages(c_hz reference)
	{
		this.CollectPages(reference, null);
	}

	private void CollectPages(c_hz reference, c_rt parent)
	{
		this.CollectPages(reference, parent, new HashSet<c_hz>());
	}

	private void CollectPages(c_hz reference, c_rt parent, HashSet<c_hz> visited)
	{
		// The visited set stops cycles and repeated children; a reference seen a second time is
		// skipped.
		if (reference == null || !visited.Add(reference))
		{
			return;
		}
		c_sj entry = this.c_d5123d2b(reference);
		if (entry == null)
		{
			return;
		}
		// Entries with no type value are ignored, and so is any type other than Pages or Page.
		c_if type = entry.c_3c302d08();
		if (type == null)
		{
			return;
		}
		string value = type.get_Value();
		if (value == "Pages")
		{
			c_rt node = new c_rt(this);
			node.c_19c1ef09(entry);
			node.set_Parent(parent);
			// Children are recursed in order, depth first, so pages are appended in the tree's
			// order.
			foreach (c_hz child in node.get_Children())
			{
				this.CollectPages(child, node, visited);
			}
		}
		else if (value == "Page")
		{
			c_wo page = new c_wo(this);
			page.c_19c1ef09(entry);
			page.Parent = parent;
			this.pages.Add(page);
		}
	}

	private c_sj LoadObject(c_hz reference, bool flag)
	{
		c_sj entry = null;
		if (this.crossReferenceStream != null)
		{
			entry = this.crossReferenceStream.c_1ac20248(reference, flag);
		}
		if (entry == null && this.crossReferenceTable != null)
		{
			// Reached only when the cross-reference stream is absent or returns no entry for this
			// reference.
			long offset = this.crossReferenceTable.c_a14cd94b(reference);
			entry = this.c_1ac20248(offset, flag);
		}
		return entry;
	}
}
