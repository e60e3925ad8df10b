// Stand-in for CKFinder, the file browser that no registry serves: the page calls only
// CKFinder.setupCKEditor(editor, basePath). Here it sets nothing up, so CKEditor runs without a file browser.
var CKFinder = {
    setupCKEditor: function (editor, basePath) {
    }
};
