CREATE PROCEDURE [dbo].[SelectEmpresaBiblioteca]
    @IdEmpresa INT,
    @CaminhoImagemEmpresaBiblioteca NVARCHAR(500) = NULL
AS
BEGIN
    -- The company's library: its active files by name, each file's address under
    -- @CaminhoImagemEmpresaBiblioteca.
    SELECT B.Id, B.Ativo, B.DataInclusao, B.DataAtualizacao, B.IdEmpresa, B.Nome, B.Descricao,
           @CaminhoImagemEmpresaBiblioteca + B.Arquivo AS Arquivo
    FROM [dbo].[EmpresaBiblioteca] B
    WHERE B.IdEmpresa = @IdEmpresa AND B.Ativo = 1
    ORDER BY B.Nome
END
