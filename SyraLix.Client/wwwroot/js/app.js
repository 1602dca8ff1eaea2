// JS-функции, которые клиент вызывает через IJSRuntime.

// Отправляет модель POST-запросом в JSON с cookie входа и сохраняет ответ как файл.
window.triggerFileDownloadPost = async function (fileName, url, model) {
    const response = await fetch(url, {
        method: 'POST',
        credentials: 'same-origin',
        headers: { 'Content-Type': 'application/json' },
        body: JSON.stringify(model)
    });
    if (!response.ok) {
        throw new Error(await response.text());
    }
    const blob = await response.blob();
    const link = document.createElement('a');
    link.href = URL.createObjectURL(blob);
    link.download = fileName;
    document.body.appendChild(link);
    link.click();
    link.remove();
    URL.revokeObjectURL(link.href);
};

window.copyToClipboard = function (text) {
    return navigator.clipboard.writeText(text);
};
