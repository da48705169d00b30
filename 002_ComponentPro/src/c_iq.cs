/*
 * Hands out c_gx keys of two kinds and turns them back into resources. Type b keys index resources
 * held directly in memory, added through c_71e1d2d8. Type a keys stand for referenced resources
 * registered through c_239ee924; their bytes are read from the document under the provider lock on
 * every request. Parsed page content is cached for each c_yl.
 */
using System;
using System.Collections.Generic;

internal class c_iq
{
	private readonly Dictionary<c_gx, c_kq> resources;

	private readonly Dictionary<c_gx, c_ym> pendingResources;

	private readonly Dictionary<c_hz, c_gx> keysByReference;

	/// <summary>
	/// Keyed by the c_yl object, so a second request for the same content returns the same
	/// enumerable without parsing it again.
	/// </summary>
	private readonly Dictionary<c_yl, IEnumerable<c_ti>> contentCache;

	private readonly c_ip document;

	public c_iq(c_ip document)
	{
		this.resources = new Dictionary<c_gx, c_kq>();
		this.pendingResources = new Dictionary<c_gx, c_ym>();
		this.keysByReference = new Dictionary<c_hz, c_gx>();
		this.contentCache = new Dictionary<c_yl, IEnumerable<c_ti>>();
		this.document = document;
	}

	public c_kq c_650726ee(c_gx key)
	{
		switch (key.Type)
		{
		case c_kv.a:
			return this.LoadResource(key);
		case c_kv.b:
			return this.resources[key];
		default:
			throw new NotSupportedException("Resource key type is not supported.");
		}
	}

	public c_kq c_a234564c(c_gx key, c_cx context)
	{
		// Only type a keys can be loaded with a context; a type b key throws ArgumentException.
		if (key.Type == c_kv.b)
		{
			throw new ArgumentException("key");
		}
		return this.LoadResource(key, context);
	}

	public c_gx c_71e1d2d8(c_kq resource)
	{
		// Ids follow the count, so the first in-memory resource gets 0, the second gets 1, and so
		// on.
		c_gx key = new c_gx
		{
			Id = this.resources.Count,
			Type = c_kv.b
		};
		this.resources[key] = resource;
		return key;
	}

	public c_gx c_239ee924(c_ym resource)
	{
		c_hz reference = resource.get_Reference();
		c_gx result;
		// A reference that is already known gets its existing key back; a new one gets a type a
		// key whose Id is the object number.
		if (!this.keysByReference.TryGetValue(reference, out result))
		{
			result = new c_gx
			{
				Id = reference.get_ObjectNumber(),
				Type = c_kv.a
			};
			this.pendingResources[result] = resource;
			this.keysByReference[reference] = result;
		}
		return result;
	}

	public IEnumerable<c_ti> c_659fd998(c_sh defaultResources, c_yl content)
	{
		// Runs before the cache lookup, so it is called on every request, including cache hits.
		content.c_19c1ef09();
		IEnumerable<c_ti> result;
		if (this.contentCache.TryGetValue(content, out result))
		{
			return result;
		}
		byte[] bytes = this.document.c_580935f7(content.get_Reference());
		// The content's own resources take precedence; defaultResources is used only when it has
		// none.
		c_sh resources = (content.get_Resources() == null) ? defaultResources : content.get_Resources();
		c_in contentParser = new c_in(this.document, bytes, content.get_Clip(), resources);
		result = contentParser.c_7670712d();
		this.contentCache[content] = result;
		return result;
	}

	private c_kq LoadResource(c_gx key)
	{
		c_ym resource;
		// A key that was never registered through c_239ee924 throws NotSupportedException.
		if (!this.pendingResources.TryGetValue(key, out resource))
		{
			throw new NotSupportedException();
		}
		byte[] array = this.document.c_ca8e5717(resource.get_Reference());
		// Null bytes fall back to c_979d3ca5 instead of decoding.
		if (array != null)
		{
			return resource.c_57270df7(array);
		}
		return resource.c_979d3ca5();
	}

	private c_kq LoadResource(c_gx key, c_cx context)
	{
		c_ym resource;
		if (!this.pendingResources.TryGetValue(key, out resource))
		{
			throw new NotSupportedException();
		}
		byte[] array = this.document.c_ca8e5717(resource.get_Reference());
		if (array != null)
		{
			return resource.c_cdfdf162(array, context);
		}
		return resource.c_979d3ca5();
	}
}
