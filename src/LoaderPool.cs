/// <summary>
/// Pools ImageLoader objects behind a lazily created singleton, keeping idle loaders in a queue and
/// in-use ones in a list ordered from least to most recently used. Init disposes every loader held,
/// then prefills the idle queue with maxPoolCount hidden loaders of the given size. GetLoader
/// prefers an idle loader; when none is idle and the in-use list has reached the maximum, it resets
/// and reuses the oldest in-use loader, otherwise it creates one, so the list never grows past the
/// maximum. TouchLoader marks a loader recent; ReturnLoader resets it into the idle queue,
/// disposing its texture when auto-dispose is on.
/// </summary>
public class LoaderPool
{
	private static LoaderPool instance;

	private readonly System.Collections.Generic.Queue<ImageLoader> idleLoaders = new System.Collections.Generic.Queue<ImageLoader>();

	private readonly System.Collections.Generic.LinkedList<ImageLoader> usedLoaders = new System.Collections.Generic.LinkedList<ImageLoader>();

	private int maxCount = 10;

	private int loaderWidth;

	private int loaderHeight;

	private bool disposeTextures = true;

	public static LoaderPool Instance
	{
		get
		{
			return instance ?? (instance = new LoaderPool());
		}
	}

	private LoaderPool()
	{
	}

	public void Init(UiComponent parentObj, int maxPoolCount, int width, int height, bool autoDisposeTexture = true)
	{
		maxCount = maxPoolCount;
		loaderWidth = width;
		loaderHeight = height;
		disposeTextures = autoDisposeTexture;
		DisposeAll();
		for (int i = 0; i < maxCount; i++)
		{
			ImageLoader loader = CreateLoader();
			idleLoaders.Enqueue(loader);
		}
	}

	public ImageLoader GetLoader()
	{
		ImageLoader loader = null;
		if (idleLoaders.Count > 0)
		{
			loader = idleLoaders.Dequeue();
		}
		else if (usedLoaders.Count >= maxCount)
		{
			loader = usedLoaders.First.Value;
			usedLoaders.RemoveFirst();
			ResetLoader(loader);
			UnityEngine.Debug.Log("[LRU回收] 回收并复用一个 Loader");
		}
		else
		{
			loader = CreateLoader();
		}
		usedLoaders.AddLast(loader);
		loader.visible = true;
		return loader;
	}

	public void ReturnLoader(ImageLoader loader)
	{
		if (loader == null)
		{
			return;
		}
		if (usedLoaders.Contains(loader))
		{
			usedLoaders.Remove(loader);
			ResetLoader(loader);
			idleLoaders.Enqueue(loader);
			return;
		}
		UnityEngine.Debug.LogWarning("尝试归还未分配的 GLoader");
	}

	public void TouchLoader(ImageLoader loader)
	{
		if (loader == null || !usedLoaders.Contains(loader))
		{
			return;
		}
		usedLoaders.Remove(loader);
		usedLoaders.AddLast(loader);
	}

	public bool IsFromPool(ImageLoader loader)
	{
		return usedLoaders.Contains(loader) || idleLoaders.Contains(loader);
	}

	public int GetPoolCount()
	{
		return idleLoaders.Count;
	}

	public int GetInUseCount()
	{
		return usedLoaders.Count;
	}

	public void DisposeAll()
	{
		foreach (ImageLoader loader in idleLoaders)
		{
			loader?.Dispose();
		}
		foreach (ImageLoader loader in usedLoaders)
		{
			loader?.Dispose();
		}
		idleLoaders.Clear();
		usedLoaders.Clear();
	}

	private ImageLoader CreateLoader()
	{
		ImageLoader loader = new ImageLoader
		{
			fill = AspectScaleMode.ScaleMatchWidth,
			align = TextAlignment.Center,
			verticalAlign = VerticalAlignment.Top,
			visible = false
		};
		loader.SetSize(loaderWidth, loaderHeight);
		return loader;
	}

	private void ResetLoader(ImageLoader loader)
	{
		if (disposeTextures && loader.texture != null)
		{
			loader.texture.Dispose();
		}
		loader.url = null;
		loader.texture = null;
		loader.visible = false;
	}
}
