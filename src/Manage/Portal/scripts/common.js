// Opens a page in a modal art-dialog, titled as the page
function openModal(url) {
    dialog({
        url: url,
        width: 800,
        oniframeload: function () { this.title(this.iframeNode.contentDocument.title); }
    }).showModal();
}

// Loads a page into the bootstrap modal #responsive
function modalEdit(url) {
    $("#responsive .modal-content").empty().load(url);
}
