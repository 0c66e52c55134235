using UnityEngine;

public class CameraWebCamRealtimeRT : MonoBehaviour
{
    private RenderTexture renderTexture = null;

    // Cámara
    private Camera camera = null;

    // Constructor.
    public CameraWebCamRealtimeRT()
    {

    }

    // Método para realizar la configuración inicial al crear el objeto.
    public void Setup()
    {
        // Captura componente
        camera = gameObject.GetComponent<Camera>();

        // Activa el componente
        gameObject.SetActive(true);

        // Crea Render texture
        renderTexture = new RenderTexture(256, 128, 32, RenderTextureFormat.ARGB32);
        // Small 256×128 target with 2× MSAA and a 32-bit depth buffer.
        renderTexture.antiAliasing = 2;
        renderTexture.filterMode = FilterMode.Trilinear;

        // Asigna render al  target de la cámara
        camera.targetTexture = renderTexture;
    }

    // Método para devolver el Render Texture
    public RenderTexture GetRT()
    {
        return renderTexture;
    }

    // Método para liberar el componente y cambiar su estado a desactivado.
    public void Release()
    {
        // Libera texture
        if (camera != null)
        {
            camera.targetTexture = null;
        }
        if (renderTexture != null)
        {
            renderTexture.Release();
            Destroy(renderTexture);
        }
        renderTexture = null;

        // Desactiva el componente
        gameObject.SetActive(false);
    }
}
