CREATE PROCEDURE [dbo].[SelectPesquisaPreco]
    @IdEmpresa INT
AS
BEGIN
    -- Every product price collected in the company's price forms (PrecoVenda, 403).
    SELECT A.Id AS IdAvaliacao, A.DataRealizacao AS Data, U.Nome AS Executor, C.Codigo AS CodigoCliente, C.Nome AS Cliente,
           P.Codigo, P.Nome AS Produto, QI.ValorItem AS Preco
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = A.IdCargoExecutor
    LEFT JOIN [dbo].[Diretoria] D ON D.Id = A.IdDiretoria
    LEFT JOIN [dbo].[Regional] R ON R.Id = A.IdRegional
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    INNER JOIN [dbo].[AvaliacaoClienteQuestionarioItem] QI ON QI.IdAvaliacaoClienteQuestionario = Q.Id AND QI.Ativo = 1
    INNER JOIN [dbo].[Produto] P ON P.Id = QI.IdProduto
    LEFT JOIN [dbo].[Marca] M ON M.Id = P.IdMarca
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND F.IdTipoFormulario = 403
    ORDER BY A.DataRealizacao, A.Id, P.Nome, QI.Id
END
